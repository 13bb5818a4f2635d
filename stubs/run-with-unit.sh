#!/usr/bin/env bash
# Starts the program attached to the stand-in unit (stubs/unit): builds both, puts the unit on
# its serial line, starts the program with the stand-in line's LD_PRELOAD library, and leaves
# this terminal to the unit's console (README.md lists its commands).
# Usage: bash stubs/run-with-unit.sh [TX|RX]
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/src/EX_ValensDoctor.csproj" -v q -nologo
dotnet build "$top/stubs/unit/ValensUnit.csproj" -v q -nologo
(sleep 1; cd "$top/src/bin/Debug/net48" && LD_PRELOAD="$top/stubs/serial-line/libptyioctl.so" MONO_IOMAP=all exec mono EX_ValensDoctor.exe) &
mono "$top/stubs/unit/bin/Debug/net48/ValensUnit.exe" "${1:-TX}"
