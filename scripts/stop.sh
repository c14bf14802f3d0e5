#!/bin/bash
# Stops the site started by scripts/start.sh (the same PORT and FCGI_PORT).
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
RUN="$ROOT/run"
for f in nginx fastcgi; do [ -f "$RUN/$f.pid" ] && kill "$(cat "$RUN/$f.pid")" 2>/dev/null; rm -f "$RUN/$f.pid"; done
pkill -f "applications=/:$ROOT/VelbeTixWeb /socket=tcp:127.0.0.1:${FCGI_PORT:-9000}" 2>/dev/null
pkill -f "nginx -c $RUN/nginx.conf" 2>/dev/null
sleep 1
exit 0
