#!/bin/bash
# Starts the site at http://127.0.0.1:8080/: MariaDB (the schema is loaded when the database is new),
# fastcgi-mono-server4 on 127.0.0.1:9000 and nginx on 127.0.0.1:8080. Run install.sh first.
set -e
cd "$(dirname "$0")"
ROOT="$(pwd)"
# PORT, FCGI_PORT and DB_NAME let a second copy run beside this one (its web.config then names DB_NAME).
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
DB_NAME=${DB_NAME:-fabricerp}
RUN=/tmp/fabricerp-$PORT
mkdir -p $RUN web/uploadProducts

# MariaDB
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql >/dev/null
  (mysqld_safe --user=mysql --bind-address=127.0.0.1 >/dev/null 2>&1 &)
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
if ! mysql -e "use $DB_NAME" 2>/dev/null; then
  mysql -e "CREATE DATABASE $DB_NAME DEFAULT CHARACTER SET utf8mb4;
            CREATE USER IF NOT EXISTS 'fabricerp'@'127.0.0.1' IDENTIFIED BY 'fabricerp';
            CREATE USER IF NOT EXISTS 'fabricerp'@'localhost' IDENTIFIED BY 'fabricerp';
            GRANT ALL ON $DB_NAME.* TO 'fabricerp'@'127.0.0.1'; GRANT ALL ON $DB_NAME.* TO 'fabricerp'@'localhost';"
  mysql $DB_NAME < db/schema.sql
fi

# fastcgi-mono-server4 and nginx
pkill -f "fastcgi-mono-server4.*tcp:127.0.0.1:$FCGI_PORT" || true
pkill -f "nginx -c $RUN/nginx.conf" || true
sleep 1
export MONO_IOMAP=all
nohup fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false > $RUN/fastcgi.log 2>&1 &
cat > $RUN/nginx.conf <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 20m;
  charset utf-8;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT/web;
    index Default.aspx;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_index Default.aspx;
    }
  }
}
CONF
nginx -c $RUN/nginx.conf
for i in $(seq 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:$PORT/Login.aspx || true)
  [ "$code" = 200 ] && { echo "site up at http://127.0.0.1:$PORT/"; exit 0; }
  sleep 1
done
echo "site did not start; see $RUN/fastcgi.log" >&2; exit 1
