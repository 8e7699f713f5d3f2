#!/usr/bin/env bash
# Starts the stand-in server on 127.0.0.1:8077 and then talmeTro.exe under Xvfb (builds first if needed).
set -e
cd "$(dirname "$0")"
[ -f talmeTro/bin/Debug/talmeTro.exe ] || dotnet build talmeTro.slnx
mono stubs/server/bin/Debug/talmeTro.StubServer.exe 8077 &
server=$!
trap 'kill $server' EXIT
sleep 1
cd talmeTro/bin/Debug
export MONO_BROWSER_ENGINE=webkit MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono talmeTro.exe "$@"; else xvfb-run -a -s "-screen 0 1280x800x24" mono talmeTro.exe "$@"; fi
