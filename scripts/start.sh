#!/bin/bash
# Starts the site on 127.0.0.1 (fastcgi-mono-server4 behind nginx), creating the database when there is none.
# PORT (default 8080) and FCGI_PORT (default 9000) may be set. Stop with scripts/stop.sh.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
SITE="$ROOT/VelbeTixWeb"
RUN="$ROOT/run"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-9000}"
export MONO_IOMAP=all
# the welcome page shows these Windows variables
export NUMBER_OF_PROCESSORS="${NUMBER_OF_PROCESSORS:-$(nproc)}"
export PROCESSOR_IDENTIFIER="${PROCESSOR_IDENTIFIER:-$(uname -m)}"
mkdir -p "$RUN/tmp" "$SITE/App_Data"
[ -f "$SITE/bin/VelbeTix.Web.dll" ] || dotnet build "$ROOT/VelbeTix.slnx" -c Release -nologo -v q
if [ ! -f "$SITE/App_Data/velbetix.db" ]; then
  mono "$SITE/bin/SqlServerStandIn.exe" run "$SITE/App_Data/velbetix.db" "$SITE/App_Data/schema.sql"
fi
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $RUN/tmp/body; fastcgi_temp_path $RUN/tmp/fastcgi; proxy_temp_path $RUN/tmp/proxy;
  uwsgi_temp_path $RUN/tmp/uwsgi; scgi_temp_path $RUN/tmp/scgi;
  client_max_body_size 64m;
  types { text/html html; application/javascript js; text/css css; image/png png; image/gif gif; image/jpeg jpg; text/xml xml; }
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    index Index/Login.aspx;
    location ~ \.(html|js|css|png|gif|jpg|xml)$ { try_files \$uri =404; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nohup nginx -c "$RUN/nginx.conf" > "$RUN/nginx.log" 2>&1 &
for i in $(seq 1 60); do
  code=$(curl -s -o /dev/null -w "%{http_code}" "http://127.0.0.1:$PORT/Index/Login.aspx" || true)
  if [ "$code" = "200" ]; then break; fi
  sleep 1
done
echo "VelbeTix: http://127.0.0.1:$PORT/Index/Login.aspx  (sign in as admin / admin)"
