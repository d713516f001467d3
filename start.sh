#!/usr/bin/env bash
# Starts the CRM service stand-in (stubs/MelnoLixServer) on 127.0.0.1:5087, the client's default
# service address, then the client under Mono (under Xvfb when there is no display). The
# stand-in is stopped when the client exits. Builds first when an output is missing or older
# than a source.
set -eu
cd "$(dirname "$0")"
PORT=5087
client=CRMClient2/bin/Debug/net48/CRMClient2.exe
server=stubs/MelnoLixServer/bin/Debug/net10.0/MelnoLixServer.dll

stale() { [ ! -f "$1" ] || [ -n "$(find [0-9][0-9][0-9]_* stubs -path '*/bin' -prune -o -path '*/obj' -prune -o -type f -newer "$1" -print -quit)" ]; }
if stale "$client"; then dotnet build CRMClient2/CRMClient2.csproj -nologo -v q -clp:ErrorsOnly; fi
if stale "$server"; then dotnet build stubs/MelnoLixServer/MelnoLixServer.csproj -nologo -v q -clp:ErrorsOnly; fi

dotnet "$server" --urls "http://127.0.0.1:$PORT" &
server_pid=$!
trap 'kill $server_pid 2>/dev/null; wait $server_pid 2>/dev/null || true' EXIT

# Waits up to 60 s until the stand-in accepts connections
for _ in $(seq 1 120); do
  if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then break; fi
  kill -0 $server_pid 2>/dev/null || { echo "the service stand-in did not start" >&2; exit 1; }
  sleep 0.5
done

export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a -s "-screen 0 1280x1024x24" mono "$client" "$@"
else
  mono "$client" "$@"
fi
