#!/bin/bash
# Installs what the site needs, starts PostgreSQL and serves src/ with stubs/ on http://127.0.0.1:8080/.
set -e
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive PGPASSWORD=webadmin
apt-get update -q
apt-get install -y -q mono-devel mono-fastcgi-server4 nginx-light libodbc2 odbc-postgresql postgresql
service postgresql start
su postgres -c "psql -c \"CREATE ROLE webadmin LOGIN PASSWORD 'webadmin'\"" || true
su postgres -c "createdb -O webadmin webadmin" || true
psql -h 127.0.0.1 -U webadmin -q -f db/schema.sql
rm -rf site && cp -r src site && cp stubs/* site/
echo "pid /tmp/site-nginx.pid; error_log /tmp/site-nginx.log; events {} http { access_log off;
server { listen 127.0.0.1:8080; root $PWD/site; location / { include /etc/nginx/fastcgi_params; fastcgi_pass 127.0.0.1:9000;
fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_param PATH_INFO \"\"; } } }" > site.nginx
nginx -c "$PWD/site.nginx" -s stop 2>/dev/null || true
pkill -f fastcgi-mono-server4 || true
sleep 1
setsid fastcgi-mono-server4 /applications=/:"$PWD/site" /socket=tcp:127.0.0.1:9000 >/tmp/site-fastcgi.log 2>&1 </dev/null &
nginx -c "$PWD/site.nginx"
