#!/usr/bin/env python3
"""Stand-in for the VFD display (the device is not here): a pty that answers as the display does.

Usage: vfd_display.py LOG LINK...  Opens a pty, keeps it open, links it at each LINK and removes
the links at exit. A burst is bytes followed by 20 ms of silence; each burst is logged to LOG as
one line of hex. Replies: the write-settings command with 8 bytes stores them and answers 0xaa,
the read-settings command answers the 8 stored bytes, anything else answers 0xaa.
"""
import os
import pty
import select
import signal
import sys
import tty

WRITE_SETTINGS = bytes([0x1D, 0x57])
READ_SETTINGS = bytes([0x1D, 0x52])


def main():
    log_path, links = sys.argv[1], sys.argv[2:]
    master, slave = pty.openpty()
    tty.setraw(slave)
    for link in links:
        if os.path.lexists(link):
            os.remove(link)
        os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    stored = bytes(8)
    try:
        with open(log_path, 'a', buffering=1) as log:
            while True:
                burst = b''
                while select.select([master], [], [], 0.02 if burst else None)[0]:
                    burst += os.read(master, 4096)
                log.write(burst.hex(' ') + '\n')
                if burst.startswith(WRITE_SETTINGS) and len(burst) == len(WRITE_SETTINGS) + 8:
                    stored = burst[len(WRITE_SETTINGS):]
                    os.write(master, b'\xaa')
                elif burst == READ_SETTINGS:
                    os.write(master, stored)
                else:
                    os.write(master, b'\xaa')
    finally:
        for link in links:
            if os.path.islink(link):
                os.remove(link)


if __name__ == '__main__':
    main()
