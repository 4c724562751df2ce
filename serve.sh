#!/usr/bin/env bash
# Installs what is missing, builds, sets up the database and serves the screen on 127.0.0.1:8080
# (nginx in front of fastcgi-mono-server4 on 127.0.0.1:9000).
set -euo pipefail
cd "$(dirname "$0")"
missing=()
command -v mono >/dev/null || missing+=(mono-complete)
command -v fastcgi-mono-server4 >/dev/null || missing+=(mono-fastcgi-server4)
command -v nginx >/dev/null || [ -x /usr/sbin/nginx ] || missing+=(nginx-light)
[ -n "$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null)" ] && command -v psql >/dev/null || missing+=(postgresql)
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
dotnet build -nologo -v q
db/setup.sh
web=$(pwd)/web
pkill -f 'fastcgi-mono-server4.*tcp:127.0.0.1:9000' || true
pkill -f 'nginx -c /tmp/ixlelin-nginx.conf' || true
sleep 1
nohup fastcgi-mono-server4 --applications=/:"$web" --socket=tcp:127.0.0.1:9000 >/tmp/ixlelin-fastcgi.log 2>&1 &
sed "s#WEB_ROOT#$web#" web/nginx.conf >/tmp/ixlelin-nginx.conf
/usr/sbin/nginx -c /tmp/ixlelin-nginx.conf
echo "http://127.0.0.1:8080/UID08024A.aspx?ZZLiveBlock=DEMO"
