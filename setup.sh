#!/usr/bin/env bash
# Sets this machine up for building, running and testing:
# - installs the Debian packages that are missing: Mono and libgdiplus (the program runs under
#   Mono), Xvfb and xauth (windows without a display), pyftpdlib (the FTP server of the device
#   stand-in in stubs/);
# - installs the program's data files (001_EV700Manager/data) in its PROGRAM_DATA folder, which
#   is /usr/share/MELDARIA/EV700Manager under Mono.
set -euo pipefail
cd "$(dirname "$0")"
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
need=()
for p in mono-devel libgdiplus xvfb xauth python3-pyftpdlib; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  $sudo apt-get update -q
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${need[@]}"
fi
$sudo install -D -m 644 -t /usr/share/MELDARIA/EV700Manager 001_EV700Manager/data/*.xml
