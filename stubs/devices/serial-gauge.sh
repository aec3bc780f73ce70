#!/bin/sh
# Stand-in for a gauge on a serial port, for one reading: socat makes a pty linked as PORT
# (default /dev/ttyUSB90; SerialPort.GetPortNames lists /dev/ttyS*, ttyUSB*, ttyACM*) and runs
# writer.py on its other side, which sends DUMP once the program opens the port.
# With VID_PID (10c4_ea60: K5, K6, K6IE, TU, TD, VD1, Bulat-5 USB; 2047_ffd5: Bulat-1M10) it is a
# USB virtual COM gauge: the port is also written where Mono's registry keeps the USB device's
# PortName, under $MONO_REGISTRY_PATH, which the program must see too.
# Needs write access to /dev, and mono started with LD_PRELOAD=stubs/devices/bin/libptyshim.so.
# Usage: serial-gauge.sh DUMP [PORT] [VID_PID]
set -e
dir=$(cd "$(dirname "$0")" && pwd)
dump=$(realpath "$1")
port=${2:-/dev/ttyUSB90}
if [ -n "$3" ]; then
    key="${MONO_REGISTRY_PATH:?MONO_REGISTRY_PATH is not set}/LocalMachine/system/currentcontrolset/enum/usb/vid_${3%_*}&pid_${3#*_}/0001/device parameters"
    mkdir -p "$key"
    echo "<values><value name=\"PortName\" type=\"string\">$port</value></values>" > "$key/values.xml"
fi
exec socat "pty,raw,echo=0,link=$port,wait-slave" "EXEC:python3 $dir/writer.py $dump"
