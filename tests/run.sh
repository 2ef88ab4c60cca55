#!/bin/bash
# Builds everything and runs the tests under a virtual display, with the pty ioctl library that
# lets Mono's SerialPort open the board stand-in's port (the tests start the stand-in themselves).
# Xvfb picks a free display itself and takes any local client, so no display number or cookie
# can be shared with another X server on the machine; its log is shown if it does not start.
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
dotnet build Manhattan_Control_Panel.slnx -nologo -v q
coproc XVFB { exec Xvfb -displayfd 1 -ac -nolisten tcp -screen 0 1024x768x24 2>/tmp/xvfb.log; }
trap "kill $XVFB_PID 2>/dev/null" EXIT
read -r -t 30 display <&"${XVFB[0]}" || { cat /tmp/xvfb.log; echo "Xvfb did not start" >&2; exit 1; }
DISPLAY=:$display LD_PRELOAD=$PWD/stubs/ptyioctl.so dotnet test tests/Manhattan_Control_Panel.Tests --no-build -nologo
