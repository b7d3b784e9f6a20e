#!/usr/bin/env bash
# Starts the CMS stand-in in the background and the app on the device stand-in, which then takes
# a user's actions from standard input (see README.md).
set -e
cd "$(dirname "$0")"
dotnet build Misania.sln -nologo -v q
dotnet run --project stubs/Cms --no-build -- --urls http://127.0.0.1:5080 &
cms=$!
trap 'kill $cms' EXIT
for i in $(seq 100); do
	(exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null && break
	sleep 0.2
done
MISANIA_CMS_URL=http://127.0.0.1:5080/ dotnet run --project stubs/Device --no-build
