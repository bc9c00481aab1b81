#!/usr/bin/env bash
# Builds and starts VELVOVEX.Desktop under Mono (inside xvfb-run where there is no display).
set -e
cd "$(dirname "$0")"
scripts/start-services.sh
dotnet build src/VELVOVEX.Desktop.csproj -nologo -v q
exe=src/bin/Debug/net48/VELVOVEX.Desktop.exe
if [ -n "$DISPLAY" ]; then exec mono "$exe"; else exec xvfb-run -a mono "$exe"; fi
