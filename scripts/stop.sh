#!/bin/bash
# Stops the site started by scripts/start.sh.
RUN="$(cd "$(dirname "$0")/.." && pwd)/run"
for f in nginx fastcgi; do [ -f "$RUN/$f.pid" ] && kill "$(cat "$RUN/$f.pid")" 2>/dev/null; rm -f "$RUN/$f.pid"; done
exit 0
