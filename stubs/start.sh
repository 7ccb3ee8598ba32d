#!/usr/bin/env bash
# Starts the communicator with its stand-ins: a socat pseudo-terminal pair (/dev/ttyUSB7 is the
# communicator's comm port, /tmp/dispenser the dispensers' end), the E-S-P stand-in on 127.0.0.1:5555,
# and the dispenser stand-in in the foreground, where cards are presented. Under Xvfb where there is no display.
set -e
cd "$(dirname "$0")/.."
dotnet build src/DorteRen.csproj -v q -nologo
dotnet build stubs/dispenser/Dispenser.csproj -v q -nologo
dotnet build stubs/esp/EspServer.csproj -v q -nologo
gcc -shared -fPIC -o stubs/dispenser/ptyioctl.so stubs/dispenser/ptyioctl.c -ldl
trap 'kill $(jobs -p) 2>/dev/null || true' EXIT
socat pty,raw,echo=0,link=/dev/ttyUSB7 pty,raw,echo=0,link=/tmp/dispenser &
while [ ! -e /tmp/dispenser ]; do sleep 0.2; done
mono stubs/esp/bin/Debug/net48/EspServer.exe 5555 stubs/esp/cards.txt &
if [ -z "$DISPLAY" ]; then
    Xvfb :99 -screen 0 1280x1024x24 & export DISPLAY=:99
    while [ ! -e /tmp/.X11-unix/X99 ]; do sleep 0.2; done
    openbox &
fi
LD_PRELOAD=$PWD/stubs/dispenser/ptyioctl.so mono src/bin/Debug/net48/DorteRen.exe &
mono stubs/dispenser/bin/Debug/net48/Dispenser.exe /tmp/dispenser
