#!/usr/bin/env bash
# Builds and starts the example: under xvfb-run where there is no display, with MONO_IOMAP=all,
# the host stand-ins of stubs/bin on PATH and TEMP pointing at a temporary folder.
set -eu
cd "$(dirname "$0")/.."
dotnet build examples/ControlsDemo/ControlsDemo.csproj -nologo -v q
tmp=$(mktemp -d)
# TEMP ends in a slash: vmUdpClient hands notepad.exe Temp + "\\" + name unquoted, and Mono drops
# that backslash as an escape, so without the slash the folder and the name run together.
export MONO_IOMAP=all TEMP="$tmp/" Temp="$tmp/" PATH="$PWD/stubs/bin:$PATH"
cd examples/ControlsDemo/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then exec mono ControlsDemo.exe; else exec xvfb-run -a mono ControlsDemo.exe; fi
