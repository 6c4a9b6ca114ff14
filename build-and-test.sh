#!/usr/bin/env bash
# Builds fenrizo and its tests, then runs the tests under Mono against the stand-in server, on an Xvfb display.
set -u
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v Xvfb >/dev/null; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb || exit 1
fi
dotnet build tests/fenrizo.Tests.csproj -c Release -nologo -v q || exit 1
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

display_file=$(mktemp)
Xvfb -displayfd 3 -screen 0 1280x900x24 3>"$display_file" 2>/dev/null &
xvfb_pid=$!
source stubs/start-stub.sh
trap 'kill $stub_pid $xvfb_pid 2>/dev/null; rm -f "$display_file"' EXIT
for _ in $(seq 100); do [ -s "$display_file" ] && break; sleep 0.1; done
export DISPLAY=:$(head -n 1 "$display_file")

cd tests/bin/Release/net48
mono "$runner" fenrizo.Tests.dll -noshadow -xml results.xml
rc=$?
python3 -c "import xml.etree.ElementTree as t; a = t.parse('results.xml').getroot().find('assembly'); print('tests: %s passed, %s failed' % (a.get('passed'), int(a.get('failed')) + int(a.get('errors'))))" || rc=1
exit $rc
