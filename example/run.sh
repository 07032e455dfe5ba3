#!/usr/bin/env bash
# Starts the stand-in server in the background, runs the example against it, then stops the server.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/MonitoringServer/MonitoringServer.csproj -v q -nologo
dotnet build example/Example.csproj -v q -nologo
dotnet stubs/MonitoringServer/bin/Debug/net10.0/MonitoringServer.dll &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/60502) 2>/dev/null; do sleep 0.2; done
dotnet example/bin/Debug/net10.0/Example.dll "$@"
