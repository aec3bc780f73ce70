#!/bin/sh
# Builds the C parts of the device stand-ins into stubs/devices/bin/ (not kept in git):
# libptyshim.so (LD_PRELOAD, lets mono open a pty as a serial port) and libhidapi.so (a HID gauge).
set -e
dir=$(dirname "$0")
mkdir -p "$dir/bin"
gcc -shared -fPIC -O2 -Wall -o "$dir/bin/libptyshim.so" "$dir/ptyshim.c" -ldl
gcc -shared -fPIC -O2 -Wall -o "$dir/bin/libhidapi.so" "$dir/hidapi.c"
