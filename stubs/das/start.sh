#!/bin/sh
# Starts the DAS sync service stand-in (DasStandIn.exe, .NET Remoting on 127.0.0.1:47776, object DasRemotingSrv)
# in the background under Mono, unless it already answers. Builds it first when no build is there.
# Data file $DAS_SESSIONS (default /tmp/dae-das/sessions.txt), call log $DAS_LOG (default /tmp/dae-das/calls.log),
# process log /tmp/dae-das/das.log, pid /tmp/dae-das/das.pid.
set -e
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
DIR=/tmp/dae-das
mkdir -p "$DIR"
answers() { bash -c 'exec 3<>/dev/tcp/127.0.0.1/47776' 2>/dev/null; }
if [ -f "$DIR/das.pid" ] && kill -0 "$(cat "$DIR/das.pid")" 2>/dev/null && answers; then
	echo "DAS stand-in already running (pid $(cat "$DIR/das.pid"))"
	exit 0
fi
command -v mono >/dev/null || apt-get install -y mono-complete >/dev/null
EXE=$(ls -t "$ROOT"/stubs/das/bin/*/DasStandIn.exe 2>/dev/null | head -1)
if [ -z "$EXE" ]; then
	dotnet build "$ROOT/stubs/das/DasStandIn.csproj" -nologo -v q >/dev/null
	EXE=$(ls -t "$ROOT"/stubs/das/bin/*/DasStandIn.exe | head -1)
fi
if answers; then
	echo "port 47776 is taken by a process this script did not start" >&2
	exit 1
fi
nohup setsid mono "$EXE" </dev/null >"$DIR/das.log" 2>&1 &
echo $! >"$DIR/das.pid"
i=0
until answers; do
	i=$((i+1))
	if [ $i -gt 60 ] || ! kill -0 "$(cat "$DIR/das.pid")" 2>/dev/null; then
		echo "DAS stand-in did not start; log $DIR/das.log:" >&2
		tail -20 "$DIR/das.log" >&2
		exit 1
	fi
	sleep 0.5
done
echo "DAS stand-in serving tcp://127.0.0.1:47776/DasRemotingSrv (pid $(cat "$DIR/das.pid"))"
