#!/bin/bash
# Builds the site if needed, makes its database when missing, starts the mail stand-in (aiosmtpd),
# fastcgi-mono-server4 and nginx, and serves the site at http://localhost:$PORT/ until stopped.
# SITE, PORT, FCGI_PORT, SMTP_PORT and RUN (logs, nginx files, maildir) may be set; the tests do.
set -e
cd "$(dirname "$0")"
SITE=$(realpath "${SITE:-src}")
RUN=$(mkdir -p "${RUN:-.run}" && realpath "${RUN:-.run}")
PORT=${PORT:-80} FCGI_PORT=${FCGI_PORT:-9000} SMTP_PORT=${SMTP_PORT:-2525}
[ -f "$SITE/bin/site.dll" ] || dotnet build src
[ -f "$SITE/App_Data/data.db" ] || sqlite3 "$SITE/App_Data/data.db" < "$SITE/App_Data/schema.sql"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
/usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$RUN/maildir" &
fastcgi-mono-server4 "/applications=/:$SITE/" "/socket=tcp:127.0.0.1:$FCGI_PORT" > "$RUN/mono.log" 2>&1 &
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  charset utf-8;
  client_max_body_size 10m;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  proxy_temp_path $RUN/proxy;
  server {
    listen $PORT;
    server_name localhost;
    root $SITE;
    index Default.aspx;
    location ~ (\.(cs|csproj|config|sql|db)$|^/(bin|obj|App_Data)/) { return 403; }
    location ~ \.(aspx|ascx|axd)$ {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
echo "Serving $SITE at http://localhost:$PORT/ (mail in $RUN/maildir/new); Ctrl+C stops."
nginx -p "$RUN" -c "$RUN/nginx.conf"
