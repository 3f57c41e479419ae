#!/usr/bin/env bash
# Starts (or stops) the project's own MariaDB server as a plain process on 127.0.0.1,
# with its data folder under .run/mariadb. Settings: DB_PORT (default 3406), DB_USER/DB_PASSWORD
# (default tordaza/tordaza), an account with all rights that the tests and the site use.
# Usage: scripts/mariadb.sh start|stop
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
RUN="$ROOT/.run"
DATA="$RUN/mariadb"
PORT="${DB_PORT:-3406}"
USER_NAME="${DB_USER:-tordaza}"
USER_PASSWORD="${DB_PASSWORD:-tordaza}"
SOCK="$RUN/mariadb.sock"
case "${1:-start}" in
start)
	mkdir -p "$RUN"
	if mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then exit 0; fi
	if [ ! -d "$DATA/mysql" ]; then
		mariadb-install-db --datadir="$DATA" --auth-root-authentication-method=normal --user="$(whoami)" >"$RUN/mariadb-install.log" 2>&1
	fi
	nohup mariadbd --datadir="$DATA" --socket="$SOCK" --port="$PORT" --bind-address=127.0.0.1 \
		--user="$(whoami)" --pid-file="$RUN/mariadb.pid" --log-error="$RUN/mariadb.err" \
		--lower-case-table-names=1 >/dev/null 2>&1 &
	for i in $(seq 1 60); do
		mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
		sleep 1
	done
	mariadb --socket="$SOCK" -uroot -e "CREATE USER IF NOT EXISTS '$USER_NAME'@'127.0.0.1' IDENTIFIED BY '$USER_PASSWORD'; CREATE USER IF NOT EXISTS '$USER_NAME'@'localhost' IDENTIFIED BY '$USER_PASSWORD'; GRANT ALL ON *.* TO '$USER_NAME'@'127.0.0.1' WITH GRANT OPTION; GRANT ALL ON *.* TO '$USER_NAME'@'localhost' WITH GRANT OPTION; FLUSH PRIVILEGES;"
	;;
stop)
	mariadb-admin --socket="$SOCK" -uroot shutdown >/dev/null 2>&1 || true
	;;
esac
