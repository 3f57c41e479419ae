#!/usr/bin/env bash
# Creates the designer database (ProjectDesigner, db/designer.sql) and the dynamic database
# (ChangeableDatas, db/changeable-datas.sql) on the MariaDB server of scripts/mariadb.sh, when missing.
# Usage: scripts/create-db.sh [PREFIX] [DATA.sql ...]
#   PREFIX   put before both database names (e.g. t_loader_ gives t_loader_ProjectDesigner); default none.
#   DATA     data files; a file whose name holds "changeable-datas" goes into ChangeableDatas, any
#            other into ProjectDesigner (e.g. db/test-project.sql db/test-project.changeable-datas.sql).
# Settings: DB_HOST (127.0.0.1), DB_PORT (3406), DB_USER/DB_PASSWORD (tordaza/tordaza), DB_NAME_SUFFIX
# (the DbNameSuffix setting, put after both names with a leading underscore when set).
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
PREFIX="${1:-}"
[ $# -gt 0 ] && shift
SUFFIX="${DB_NAME_SUFFIX:+_$DB_NAME_SUFFIX}"
DESIGNER="${PREFIX}ProjectDesigner${SUFFIX}"
DYNAMIC="${PREFIX}ChangeableDatas${SUFFIX}"
SQL=(mariadb -h "${DB_HOST:-127.0.0.1}" -P "${DB_PORT:-3406}" -u "${DB_USER:-tordaza}" "-p${DB_PASSWORD:-tordaza}")
exists() { [ -n "$("${SQL[@]}" -N -e "SHOW DATABASES LIKE '$1'")" ]; }
NEW=""
for DB in "$DESIGNER" "$DYNAMIC"; do
	if ! exists "$DB"; then
		"${SQL[@]}" -e "CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4"
		NEW="$NEW $DB"
	fi
done
# The schema and the data are loaded only into databases made just now.
case " $NEW " in *" $DESIGNER "*) "${SQL[@]}" "$DESIGNER" < "$ROOT/db/designer.sql" ;; esac
case " $NEW " in *" $DYNAMIC "*) "${SQL[@]}" "$DYNAMIC" < "$ROOT/db/changeable-datas.sql" ;; esac
for F in "$@"; do
	case "$F" in
	*changeable-datas*) DB="$DYNAMIC" ;;
	*) DB="$DESIGNER" ;;
	esac
	case " $NEW " in *" $DB "*) "${SQL[@]}" "$DB" < "$F" ;; esac
done
