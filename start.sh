#!/usr/bin/env bash
# Starts the program with its stand-ins from stubs/: the service stand-in (EvmeViaServer), the device
# stand-in (ShoutDevice, serial number $SHOUT_SERIAL, its log in $device_log) and the HID shim.
# The stand-ins stop when the window closes.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ShoutConfigurator.slnx -v q -nologo >/dev/null
device_log=$(mktemp)
mono stubs/EvmeViaServer/bin/Debug/net48/EvmeViaServer.exe & server=$!
stubs/bin/ShoutDevice "${SHOUT_SERIAL:-300234010753370}" > "$device_log" & device=$!
trap 'kill $server $device 2>/dev/null; echo "ShoutDevice log: $device_log"' EXIT
until [ -s "$device_log" ]; do sleep 0.1; done
export HIDSTUB_DEVICE=$(head -n 1 "$device_log") LD_LIBRARY_PATH="$PWD/stubs/bin" LD_PRELOAD=libhid.so
mono ShoutConfigurator/bin/Debug/net48/ShoutConfigurator.exe
