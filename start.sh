#!/usr/bin/env bash
# Starts fenrizo under Mono: the stand-in server, the saved login beside fenrizo.exe, then the program.
set -u
cd "$(dirname "$0")"
command -v mono >/dev/null || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete || exit 1; }
dotnet build fenrizo.csproj -c Release -nologo -v q || exit 1
source stubs/start-stub.sh
trap 'kill $stub_pid 2>/dev/null' EXIT
cd bin/Release/net48
cp ../../../stubs/App.bin App.bin
cp ../../../stubs/App.ini 'Data\App.ini'
mono fenrizo.exe
