#!/usr/bin/env bash
# Starts the program (under xvfb-run where there is no display) with the device stand-in of
# stubs/ answering on 192.168.170.101, in the network that setup.sh makes; arguments go to the
# program ("[Mode]" starts the simple mode).
# The device's files are kept in $EV700_DEVICE_ROOT (default /tmp/ev700-device), its FTP login is
# admin / admin.
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh
dotnet build 001_EV700Manager -c Release -nologo -v quiet
export MONO_IOMAP=all MELDARIA_IPCONFIG_TARGET=192.168.170.101
root=${EV700_DEVICE_ROOT:-/tmp/ev700-device}
mkdir -p "$root"
/usr/bin/python3 stubs/device/ev700_device.py --root "$root" --user admin --password admin \
  --host 192.168.170.101 --ip 192.168.170.101 --mask 255.255.255.0 --gateway 192.168.170.1 &
device=$!
trap 'kill $device' EXIT
cd 001_EV700Manager/bin/Release
if [ -n "${DISPLAY:-}" ]; then
  mono EV700Manager.exe "$@"
else
  xvfb-run -a -s "-screen 0 1400x900x24" mono EV700Manager.exe "$@"
fi
