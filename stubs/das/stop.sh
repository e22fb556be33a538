#!/bin/sh
# Stops the DAS sync service stand-in that start.sh started (pid from /tmp/dae-das/das.pid).
PIDFILE=/tmp/dae-das/das.pid
[ -f "$PIDFILE" ] || exit 0
PID=$(cat "$PIDFILE")
kill "$PID" 2>/dev/null || true
i=0; while kill -0 "$PID" 2>/dev/null && [ $i -lt 50 ]; do sleep 0.2; i=$((i+1)); done
kill -0 "$PID" 2>/dev/null && kill -9 "$PID"
rm -f "$PIDFILE"
