#!/usr/bin/env bash
# Sets this machine up for building, running and testing:
# - installs the Debian packages that are missing: Mono and libgdiplus (the program runs under
#   Mono), Xvfb and xauth (windows without a display), pyftpdlib (the FTP server of the device
#   stand-in in stubs/);
# - installs the program's data files (001_EV700Manager/data) in its PROGRAM_DATA folder, which
#   is /usr/share/MELDARIA/EV700Manager under Mono;
# - gives this machine a private network of its own, 192.168.170.0/24, for the device search:
#   the program searches from an Ethernet card, ev700nic with 192.168.170.102, and the device
#   stand-in answers on the other end of the veth pair (iproute2), ev700peer with 192.168.170.101.
#   Every address of that network is routed to this machine itself, so nothing leaves it.
set -euo pipefail
cd "$(dirname "$0")"
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
need=()
for p in mono-devel libgdiplus xvfb xauth python3-pyftpdlib iproute2 gcc; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  $sudo apt-get update -q
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${need[@]}"
fi
$sudo install -D -m 644 -t /usr/share/MELDARIA/EV700Manager 001_EV700Manager/data/*.xml
if ! ip -4 addr show dev ev700peer 2>/dev/null | grep -q 192.168.170.101/24; then
  $sudo ip link del ev700nic 2>/dev/null || true
  $sudo ip link add ev700nic type veth peer name ev700peer
  $sudo ip addr add 192.168.170.102/24 dev ev700nic
  $sudo ip addr add 192.168.170.101/24 dev ev700peer
  $sudo ip route replace local 192.168.170.0/24 dev lo
  $sudo ip link set ev700peer up
  $sudo ip link set ev700nic up
fi
