#!/usr/bin/env bash
# Installs what is missing (mono-devel, xvfb, libgdiplus, and a font for the controls' Chinese
# text), builds everything and runs every test under Mono and Xvfb on one UI thread.
set -eu
cd "$(dirname "$0")/.."
missing=""
for p in mono-devel xvfb libgdiplus fonts-wqy-microhei; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi
dotnet build OBDAFEN.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp -d)
# TEMP ends in a slash, as in examples/run.sh: vmUdpClient's unquoted Temp + "\\" + name loses
# the backslash under Mono.
export MONO_IOMAP=all TEMP="$out/" Temp="$out/" PATH="$PWD/stubs/bin:$PATH"
status=0
xvfb-run -a mono "$runner" tests/OBDAFEN.Tests/bin/Debug/net48/OBDAFEN.Tests.dll -parallel none -noshadow \
  | tee "$out/log.txt" || status=$?
# The runner's summary as the plain closing line.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out/log.txt" \
  | awk '{ print $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed, " $4 " skipped" }'
exit $status
