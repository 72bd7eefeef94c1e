#!/bin/bash
# Installs what is missing (Debian's packages; run as root), builds, starts the database stand-in
# (stubs/), then:
#   bash run.sh test    runs all the tests
#   bash run.sh start   serves the site on http://127.0.0.1:8080/
set -e
cd "$(dirname "$0")"
packages="mono-devel mono-fastcgi-server4 nginx-light mariadb-server odbc-mariadb unixodbc"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
dotnet build tests
bash stubs/start-db.sh
case "$1" in
test)
    mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
        tests/bin/Debug/net48/Tests.dll ;;
start)
    # The fresh stand-in hands out ids from 1 again, so earlier sessions' files go.
    rm -f web/sessionXml/*.xml
    nginx -p "$PWD/" -c host/nginx.conf -s stop 2>/dev/null || true
    pkill -f "fastcgi-mono-server4.exe .*/socket=tcp:127.0.0.1:9000" && sleep 1 || true
    nohup fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000 >/tmp/shopfloor-fastcgi.log 2>&1 &
    nginx -p "$PWD/" -c host/nginx.conf
    echo "Open http://127.0.0.1:8080/Default.aspx?term=T1" ;;
*)
    echo "usage: bash run.sh test|start" >&2
    exit 1 ;;
esac
