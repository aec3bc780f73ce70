#!/usr/bin/env python3
# Stand-in for the sending side of a gauge on a serial line. socat (serial-gauge.sh) runs it with
# the pty as stdin/stdout each time the program opens the port. It sends the dump file (text: hex
# bytes, '#' starts a comment) in pieces, as a gauge sends its memory once the user starts the
# transfer; a Bulat-1M10 (key "B1M-10" at byte 4) first waits for the program's request AB CD.
# It then stays until the program closes the port, so no byte is lost on hang-up.
import os
import sys
import time

data = bytes.fromhex(" ".join(line.split("#")[0] for line in open(sys.argv[1])))
if data[4:10] == b"B1M-10":
    request = b""
    while request[-2:] != b"\xab\xcd":
        byte = os.read(0, 1)
        if not byte:
            sys.exit()
        request += byte
else:
    time.sleep(0.5)
for i in range(0, len(data), 16):
    os.write(1, data[i:i + 16])
    time.sleep(0.05)
while os.read(0, 64):
    pass
