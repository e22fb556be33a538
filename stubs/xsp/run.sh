#!/bin/sh
# Starts Debian's xsp4 (the IIS stand-in) through the TLS-type shim built by build.sh, HTTP only, on 127.0.0.1.
# Usage: run.sh <port> [--applications] <vpath:dir,...>   e.g.
#   run.sh 8080 /:sites/root,/webclient:sites/webclient,/client:sites/client,/resource:sites/resource
# Relative dirs are taken from the repository root. A server this script started earlier on the same port
# (pid in /tmp/xsp4-<port>.pid) is stopped first, so every run gets a fresh TMPDIR (ASP.NET shadow copies).
# Runs in the background, logs to /tmp/xsp4-<port>.log, returns when the port answers HTTP.
set -e
PORT=${1:?usage: run.sh <port> <applications>}
shift
[ "$1" = "--applications" ] && shift
APPS=${1:?usage: run.sh <port> <applications>}
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
OUT="$ROOT/out/xsp"
[ -f "$OUT/xsp4.exe" ] || "$ROOT/stubs/xsp/build.sh"
PIDFILE=/tmp/xsp4-$PORT.pid
LOG=/tmp/xsp4-$PORT.log
if [ -f "$PIDFILE" ]; then
	OLD=$(cat "$PIDFILE")
	if kill -0 "$OLD" 2>/dev/null; then
		kill "$OLD"
		i=0; while kill -0 "$OLD" 2>/dev/null && [ $i -lt 50 ]; do sleep 0.2; i=$((i+1)); done
		kill -0 "$OLD" 2>/dev/null && kill -9 "$OLD"
	fi
	rm -f "$PIDFILE"
fi
if curl -s -o /dev/null --max-time 2 "http://127.0.0.1:$PORT/"; then
	echo "port $PORT is taken by a server this script did not start" >&2
	exit 1
fi
rm -rf /tmp/xsp4-$PORT.tmp.*
TMP=$(mktemp -d /tmp/xsp4-$PORT.tmp.XXXXXX)
cd "$ROOT"
TMPDIR="$TMP" MONO_PATH="$OUT${MONO_PATH:+:$MONO_PATH}" nohup setsid mono "$OUT/xsp4.exe" --address 127.0.0.1 --port "$PORT" \
	--root "$ROOT" --applications "$APPS" --nonstop </dev/null >"$LOG" 2>&1 &
echo $! >"$PIDFILE"
i=0
until curl -s -o /dev/null --max-time 2 "http://127.0.0.1:$PORT/"; do
	i=$((i+1))
	if [ $i -gt 120 ] || ! kill -0 "$(cat "$PIDFILE")" 2>/dev/null; then
		echo "xsp4 did not answer on 127.0.0.1:$PORT; log $LOG:" >&2
		tail -20 "$LOG" >&2
		exit 1
	fi
	sleep 0.5
done
echo "xsp4 serving http://127.0.0.1:$PORT/ (pid $(cat "$PIDFILE"), log $LOG)"
