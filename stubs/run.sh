#!/bin/bash
# Stand-in run on this machine (no modules, no controller): builds the program, joins its COM1
# (modules on the line) and COM0 (the controller's slot bus) through socat to the module
# simulator, and starts the program with the serial shim, under xvfb-run when there is no
# display (with matchbox-window-manager). Arguments go to the program: [address | sSLOT] [plug-in class] [-offline file].
# SIM sets the simulated modules on COM1 (hex address=ID); slots.ini in the program's folder
# sets the modules in the slots.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
SIM=${SIM:-"01=87211 02=7080 03=87084 04=87016 05=7016"}
dotnet build -v q "$root/tests/LANNOTRA.Tests.csproj" > /dev/null
gcc -shared -fPIC -O2 -o "$root/stubs/ptyshim.so" "$root/stubs/ptyshim.c" -ldl
cd "$root/bin/Debug/net48"
[ -f slots.ini ] || printf '[SLOTS]\nCOUNT=8\nS0=87084\nS1=8024W\nS2=87016\n' > slots.ini
trap 'kill $(jobs -p) 2> /dev/null' EXIT
for port in 0 1; do
    rm -f COM$port COM$port.sim
    socat pty,raw,echo=0,link=COM$port pty,raw,echo=0,link=COM$port.sim &
done
while [ ! -e COM0.sim ] || [ ! -e COM1.sim ]; do sleep 0.1; done
sim="$root/stubs/Simulator/bin/Debug/net48/Simulator.exe"
mono "$sim" COM1.sim $SIM &
mono "$sim" COM0.sim --slots slots.ini &
export MONO_IOMAP=all LD_PRELOAD="$root/stubs/ptyshim.so"
# Under Xvfb a window manager activates the window (the windows start their monitor then).
if [ -n "$DISPLAY" ]; then mono LANNOTRA.exe "$@"
else xvfb-run -a -s "-screen 0 1280x1024x24" sh -c 'matchbox-window-manager -use_titlebar no & exec mono LANNOTRA.exe "$@"' sh "$@"; fi
