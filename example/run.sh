#!/usr/bin/env bash
# Starts the stats server stand-in on this machine, then the demo with SDK_ANALYTICS_URL pointing at
# it; the server stops with the demo. The server's records and the engine's log go to stderr.
set -e
cd "$(dirname "$0")/.."
port=${SDK_ANALYTICS_PORT:-5080}
dotnet build stubs/AnalyticsServer -nologo -v q >/dev/null
dotnet stubs/AnalyticsServer/bin/Debug/net10.0/AnalyticsServer.dll "$port" >&2 &
server=$!
trap 'kill $server' EXIT
SDK_ANALYTICS_URL=http://127.0.0.1:$port dotnet run --project example
