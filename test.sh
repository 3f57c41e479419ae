#!/usr/bin/env bash
# Builds everything in the build and runs all tests: starts the services the tests use
# (MariaDB and dovecot on 127.0.0.1), then `dotnet test` on the solution.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
scripts/mariadb.sh start
scripts/dovecot.sh start
dotnet test ZalraDor.sln -nologo
