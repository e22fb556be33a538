#!/bin/sh
# Stops the xsp4 (IIS stand-in) that run.sh started on <port> (pid from /tmp/xsp4-<port>.pid).
PORT=${1:?usage: stop.sh <port>}
PIDFILE=/tmp/xsp4-$PORT.pid
[ -f "$PIDFILE" ] || exit 0
PID=$(cat "$PIDFILE")
kill "$PID" 2>/dev/null || true
i=0; while kill -0 "$PID" 2>/dev/null && [ $i -lt 50 ]; do sleep 0.2; i=$((i+1)); done
kill -0 "$PID" 2>/dev/null && kill -9 "$PID"
rm -f "$PIDFILE"
