#!/bin/bash
# Starts the board stand-in: a pty linked as $BOARD_PORT (default /dev/ttyUSB9), wired by socat
# to BoardStub.exe (stdin/stdout). Arguments go to the program: --hw N --min US --max US --fw AVT_v1.27 --model N
# Runs in the foreground until killed. The app must run with LD_PRELOAD=<this folder>/ptyioctl.so,
# or Mono's SerialPort.Open fails on the pty.
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
PORT=${BOARD_PORT:-/dev/ttyUSB9}
EXE=$DIR/BoardStub/bin/Debug/net48/BoardStub.exe

[ -f "$DIR/ptyioctl.so" ] || gcc -shared -fPIC -o "$DIR/ptyioctl.so" "$DIR/ptyioctl.c" -ldl
if [ ! -f "$EXE" ]; then
    OUT=$(dotnet build "$DIR/BoardStub/BoardStub.csproj" -v q -nologo 2>&1) || { echo "$OUT" >&2; exit 1; }
fi

if [ -e "$PORT" ] && [ ! -L "$PORT" ]; then
    echo "board.sh: $PORT exists and is not a link, choose another BOARD_PORT" >&2
    exit 1
fi
rm -f "$PORT"

socat PTY,link="$PORT",rawer EXEC:"mono $EXE $*" &
SOCAT=$!
trap 'trap - EXIT; kill $SOCAT 2>/dev/null; wait $SOCAT 2>/dev/null; rm -f "$PORT"; exit 0' INT TERM HUP EXIT

for i in $(seq 50); do
    [ -e "$PORT" ] && break
    sleep 0.1
done
# A pty master reads EIO once the last slave fd closes, and socat would end when the app closes
# the port; holding the slave open here keeps the link alive across close and reopen.
exec 3<>"$PORT"
echo "board.sh: board stand-in on $PORT (socat pid $SOCAT)" >&2
set +e
wait $SOCAT
