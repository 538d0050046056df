#!/bin/sh
# Stand-in runner: starts the VFD display stand-in (vfd_display.py) on a pty linked at
# /dev/ttyUSB3 (for the port list) and ./COM3 (for Open(3, ...)), logging to ./vfd_display.log,
# runs CMD with the serial shim preloaded, then stops the display. Usage: with-display.sh CMD...
here=$(cd "$(dirname "$0")" && pwd)
gcc -shared -fPIC -o "$here/serialshim.so" "$here/serialshim.c" -ldl || exit 1
export VFD_DISPLAY_LOG="$PWD/vfd_display.log"
: > "$VFD_DISPLAY_LOG"
python3 "$here/vfd_display.py" "$VFD_DISPLAY_LOG" /dev/ttyUSB3 "$PWD/COM3" &
display=$!
while [ ! -e COM3 ]; do sleep 0.1; done
LD_PRELOAD="$here/serialshim.so" "$@"
status=$?
kill "$display"
wait "$display"
exit $status
