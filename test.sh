#!/usr/bin/env bash
# Builds everything in the build and runs all tests: starts the services the tests use
# (MariaDB and dovecot on 127.0.0.1, and the admin site by ./start.sh for tests/ZalraDor.Site.Tests),
# then `dotnet test` on the solution; the site is stopped again at the end.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# VB.NET project scripts: the `vbnc` stand-in (stubs/vbnc) that Mono's VBCodeProvider runs.
export PATH="$(pwd)/stubs/vbnc:$PATH"
scripts/mariadb.sh start
scripts/dovecot.sh start
trap './start.sh stop' EXIT
./start.sh
# Mono's test host crashes now and then when one assembly's test classes start on several threads at once
dotnet test ZalraDor.sln -nologo -- xUnit.ParallelizeTestCollections=false
