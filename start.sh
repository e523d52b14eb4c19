#!/usr/bin/env bash
# Starts the server stand-in (stubs/ApiServer) on 127.0.0.1 and then the app on the device stand-in
# (stubs/AndroidDevice) with its gateway pointed at it. Commands for the screen come from standard
# input (tap N, type N text, back, quit). Settings: APISERVER_PORT (5080), SCRATCH (build folder,
# default /tmp/lanvobex-start), LANVOBEX_APPDATA (the device's storage, default $SCRATCH/appdata).
set -euo pipefail
cd "$(dirname "$0")"
port="${APISERVER_PORT:-5080}"
scratch="${SCRATCH:-/tmp/lanvobex-start}"
export LANVOBEX_APPDATA="${LANVOBEX_APPDATA:-$scratch/appdata}"
dotnet build stubs/ApiServer/ApiServer.csproj -p:ScratchRoot="$scratch" -v q -nologo >&2
dotnet build stubs/AndroidDevice/AndroidDevice.csproj -p:ScratchRoot="$scratch" -v q -nologo >&2
dotnet "$scratch/ApiServer/bin/Debug/net10.0/ApiServer.dll" --urls "http://127.0.0.1:$port" > "$scratch/apiserver.log" 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null' EXIT
until curl -s -o /dev/null "http://127.0.0.1:$port/mobile/api/sys/appversion"; do sleep 0.2; done
LANVOBEX_GATEWAY="http://127.0.0.1:$port" LANVOBEX_S3="http://127.0.0.1:$port/files/s3" dotnet "$scratch/AndroidDevice/bin/Debug/net10.0/AndroidDevice.dll"
