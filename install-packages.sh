#!/usr/bin/env bash
# Installs the Debian packages that building, running and testing need, where they are missing:
# Mono and libgdiplus (the program runs under Mono), Xvfb and xauth (windows without a display),
# pyftpdlib (the FTP server of the device stand-in in stubs/).
set -euo pipefail
need=()
for p in mono-devel libgdiplus xvfb xauth python3-pyftpdlib; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update -q
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${need[@]}"
fi
