#!/bin/bash
# Builds everything and runs the tests under a virtual display, with the pty ioctl library that
# lets Mono's SerialPort open the board stand-in's port (the tests start the stand-in themselves).
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
dotnet build Manhattan_Control_Panel.slnx -nologo -v q
LD_PRELOAD=$PWD/stubs/ptyioctl.so xvfb-run -a -s '-screen 0 1024x768x24' dotnet test tests/Manhattan_Control_Panel.Tests --no-build -nologo
