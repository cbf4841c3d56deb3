#!/usr/bin/env bash
# The start: builds the Player (and with it the game-server stand-in), starts the stand-in on this
# machine (port 8765, or PORT) and plays SCENE (Title when none is given) through it. The Player reads its
# commands from standard input; the stand-in stops when the Player ends.
set -euo pipefail
cd "$(dirname "$0")"
port=${PORT:-8765}
dotnet build Player/Player.csproj -v q -nologo
mono stubs/GameServer/bin/Debug/net48/GameServer.exe "$port" </dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do
	(exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
	sleep 0.1
done
http_proxy=http://127.0.0.1:$port mono Player/bin/Debug/net48/Player.exe "$@"
