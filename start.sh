#!/usr/bin/env bash
# Starts the ZalraDor admin site (023) on this machine: MariaDB (scripts/mariadb.sh), the site's databases
# when missing (scripts/create-site-db.sh), the build (ZalraDor.sln), a writable copy of the site folder
# (ZalraDor.Admin.Web.Server/site) under .run/site with the built DLLs in bin/, fastcgi-mono-server4 and nginx, both on
# 127.0.0.1 only; then prints the address. `./start.sh stop` stops the site (MariaDB keeps running;
# `scripts/mariadb.sh stop` stops it).
# Settings: SITE_PORT (8080), FASTCGI_PORT (9000), SITE_RUN_DIR (.run: the site copy, logs and pids), DB_HOST/DB_PORT/DB_USER/DB_PASSWORD/DB_NAME_SUFFIX
# as scripts/mariadb.sh and scripts/create-db.sh.
set -euo pipefail
cd "$(dirname "$0")"
ROOT="$(pwd)"
RUN="${SITE_RUN_DIR:-$ROOT/.run}"
SITE="$RUN/site"
SITE_PORT="${SITE_PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-9000}"
SITE_PROJECT="ZalraDor.Admin.Web.Server/ZalraDor.Admin.Web.Server.csproj"
RESOURCE_PROJECT="Framework.Project.Web.Mvc/AResource/Framework.Project.Web.Mvc.AResource.csproj"
export MONO_IOMAP=all
# VB.NET project scripts: the `vbnc` stand-in (stubs/vbnc) that Mono's VBCodeProvider runs.
export PATH="$ROOT/stubs/vbnc:$PATH"

stop_site() {
	if [ -f "$RUN/nginx.pid" ]; then
		kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
		rm -f "$RUN/nginx.pid"
	fi
	if [ -f "$RUN/fastcgi.pid" ]; then
		kill -- "-$(cat "$RUN/fastcgi.pid")" 2>/dev/null || kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
		rm -f "$RUN/fastcgi.pid"
	fi
}

case "${1:-start}" in
stop)
	stop_site
	exit 0
	;;
start) ;;
*)
	echo "usage: $0 [start|stop]" >&2
	exit 2
	;;
esac

stop_site
mkdir -p "$RUN"
if [ ! -f "$SITE_PROJECT" ]; then
	echo "$SITE_PROJECT is not in the tree yet: the site cannot be built" >&2
	exit 1
fi

# Database
scripts/mariadb.sh start
scripts/create-site-db.sh

# Build: the solution, then the site project with its NuGet DLLs copied next to it.
# One build at a time in this tree (several sites may be started side by side with their own SITE_RUN_DIR).
mkdir -p "$ROOT/.run"
(
	flock 9
	dotnet build ZalraDor.sln -nologo -v q
	dotnet build "$RESOURCE_PROJECT" -nologo -v q
	dotnet build "$SITE_PROJECT" -nologo -v q -p:CopyLocalLockFileAssemblies=true
) 9>"$ROOT/.run/build.lock"

# Site folder: a writable copy (the application writes Theme/, Temp/ and App_Themes skins at start).
rm -rf "$SITE"
cp -r ZalraDor.Admin.Web.Server/site "$SITE"
# The stand-ins' client files, at the paths the site links: Telerik's scripts and styles, DevExpress's theme.
cp -r stubs/Telerik.Web.Mvc/Scripts stubs/Telerik.Web.Mvc/Content "$SITE/"
mkdir -p "$SITE/App_Themes"
cp -r stubs/DevExpress.Web/App_Themes/Office2010Silver "$SITE/App_Themes/"
mkdir -p "$SITE/bin"
cp "$(dirname "$SITE_PROJECT")"/bin/Debug/net48/*.dll "$SITE/bin/"
cp "$(dirname "$RESOURCE_PROJECT")"/bin/Debug/net48/Framework.Project.Web.Mvc.AResource.dll "$SITE/bin/"
sed -i \
	-e "s|key=\"ServerAddress\" value=\"[^\"]*\"|key=\"ServerAddress\" value=\"${DB_HOST:-127.0.0.1}\"|" \
	-e "s|key=\"Port\" value=\"[^\"]*\"|key=\"Port\" value=\"${DB_PORT:-3406}\"|" \
	-e "s|key=\"UserName\" value=\"[^\"]*\"|key=\"UserName\" value=\"${DB_USER:-tordaza}\"|" \
	-e "s|key=\"Password\" value=\"[^\"]*\"|key=\"Password\" value=\"${DB_PASSWORD:-tordaza}\"|" \
	-e "s|key=\"DbNameSuffix\" value=\"[^\"]*\"|key=\"DbNameSuffix\" value=\"${DB_NAME_SUFFIX:-}\"|" \
	"$SITE/Web.config"

# fastcgi-mono-server4 and nginx on 127.0.0.1
setsid fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" \
	>"$RUN/fastcgi.log" 2>&1 </dev/null &
echo $! >"$RUN/fastcgi.pid"
mkdir -p "$RUN/nginx-tmp"
sed -e "s|@RUN@|$RUN|g" -e "s|@SITE@|$SITE|g" -e "s|@SITE_PORT@|$SITE_PORT|g" -e "s|@FASTCGI_PORT@|$FASTCGI_PORT|g" \
	scripts/nginx.conf >"$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/nginx-error.log"

# The first request starts the application (Application_Start loads the projects); wait for /ping/.
for i in $(seq 1 120); do
	if curl -sf -o /dev/null "http://127.0.0.1:$SITE_PORT/ping/"; then break; fi
	sleep 1
done
curl -sf -o /dev/null "http://127.0.0.1:$SITE_PORT/ping/" || echo "the site does not answer /ping/ yet: see $RUN/fastcgi.log" >&2
echo "ZalraDor admin site: http://127.0.0.1:$SITE_PORT/admin/login/"
