#!/usr/bin/env bash
# Creates and fills the site's databases on the MariaDB server of scripts/mariadb.sh, each only when missing:
# ProjectDesigner and ChangeableDatas through scripts/create-db.sh (schema of db/designer.sql and
# db/changeable-datas.sql, then the site's metadata db/zalrador-site.sql and db/zalrador-site.changeable-datas.sql),
# and ZalraDor, the database of the ZalraDor project's own tables (db/zalrador-site.zalrador.sql).
# Settings as scripts/create-db.sh: DB_HOST, DB_PORT, DB_USER, DB_PASSWORD, DB_NAME_SUFFIX.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
DATA=()
for F in "$ROOT/db/zalrador-site.sql" "$ROOT/db/zalrador-site.changeable-datas.sql"; do
	[ -f "$F" ] && DATA+=("$F")
done
"$ROOT/scripts/create-db.sh" "" "${DATA[@]}"
SQL=(mariadb -h "${DB_HOST:-127.0.0.1}" -P "${DB_PORT:-3406}" -u "${DB_USER:-tordaza}" "-p${DB_PASSWORD:-tordaza}")
DB="ZalraDor${DB_NAME_SUFFIX:+_$DB_NAME_SUFFIX}"
if [ -z "$("${SQL[@]}" -N -e "SHOW DATABASES LIKE '$DB'")" ]; then
	"${SQL[@]}" -e "CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4"
	[ -f "$ROOT/db/zalrador-site.zalrador.sql" ] && "${SQL[@]}" "$DB" < "$ROOT/db/zalrador-site.zalrador.sql"
fi
exit 0
