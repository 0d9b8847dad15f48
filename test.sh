#!/usr/bin/env bash
# Installs what is missing (mono-complete, xvfb), starts PostgreSQL, creates the database from
# db/schema.sql, builds the example and the tests, and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb
fi
pg_ctlcluster 15 main start 2>/dev/null || true
(cd /tmp && su postgres -c "psql -q -c 'DROP DATABASE IF EXISTS torvoza' -c 'DROP ROLE IF EXISTS torvoza' \
	-c \"CREATE ROLE torvoza LOGIN PASSWORD 'torvoza'\" -c 'CREATE DATABASE torvoza OWNER torvoza'")
PGPASSWORD=torvoza PGOPTIONS='--client-min-messages=warning' psql -q -h localhost -U torvoza -d torvoza -v ON_ERROR_STOP=1 -f db/schema.sql
dotnet build example -v q
dotnet build tests -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -parallel none
