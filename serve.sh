#!/usr/bin/env bash
# Builds, then serves the site folder (src/, or the one given second) at
# http://127.0.0.1:PORT/NetNetAllied.aspx (PORT 8080 by default) until stopped.
cd "$(dirname "$0")"
PORT=${1:-8080}
SITE=$(realpath "${2:-src}")
RUN=$(mktemp -d)
dotnet build -nologo -v q src/Program.csproj || exit 1
cat > "$RUN/nginx.conf" <<CONF
daemon off;
user root;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((PORT + 1000));
        }
    }
}
CONF
trap 'kill 0' EXIT
trap exit INT TERM
fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:$((PORT + 1000)) &
nginx -c "$RUN/nginx.conf" -p "$RUN" &
echo "Serving $SITE at http://127.0.0.1:$PORT/NetNetAllied.aspx"
wait
