#!/bin/bash
# Stand-in for the BBj database server, which can't be had here: MariaDB on 127.0.0.1:2001 behind
# MariaDB Connector/ODBC registered as "BBj ODBC Driver". Starts it on a fresh data folder, creates
# the database and user that web/Web.config names, and loads stubs/*.sql. Run as root.
set -e
cd "$(dirname "$0")/.."
data=${BBJ_DATA:-/tmp/bbj-stand-in}
setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" web/Web.config; }

printf '[BBj ODBC Driver]\nDriver = %s\n' "$(dpkg -L odbc-mariadb | grep '/libmaodbc.so$')" > /tmp/bbj-odbcinst.ini
odbcinst -i -d -f /tmp/bbj-odbcinst.ini >/dev/null

mariadb-admin --socket="$data/sock" -uroot shutdown 2>/dev/null || true
rm -rf "$data" && mkdir -p "$data"
mariadb-install-db --datadir="$data" --user=root >/dev/null 2>&1
nohup mariadbd --datadir="$data" --user=root --port=2001 --bind-address=127.0.0.1 --socket="$data/sock" \
  --pid-file="$data/pid" --skip-log-bin >"$data/log" 2>&1 &
for i in $(seq 30); do mariadb-admin --socket="$data/sock" -uroot ping >/dev/null 2>&1 && break; sleep 1; done

db=$(setting bbjDatabase)
mariadb --socket="$data/sock" -uroot <<SQL
CREATE DATABASE \`$db\`;
CREATE USER '$(setting bbjUser)'@'localhost' IDENTIFIED BY '$(setting bbjPassword)';
GRANT ALL ON \`$db\`.* TO '$(setting bbjUser)'@'localhost';
SQL
cat stubs/*.sql | mariadb --socket="$data/sock" -uroot "$db"
