#!/usr/bin/env bash
# Prepares the local PostgreSQL database that stands in for the store's Oracle database: installs
# PostgreSQL when missing, starts it, makes the role pos and a new database pos, loads schema.sql.
set -euo pipefail
schema="$(cd "$(dirname "$0")" && pwd)/schema.sql"
if ! dpkg -s postgresql >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
service postgresql start
cd /
admin() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtAc "$1"; }
[ "$(admin "SELECT 1 FROM pg_roles WHERE rolname = 'pos'")" = 1 ] || admin "CREATE ROLE pos LOGIN PASSWORD 'pos'"
admin "DROP DATABASE IF EXISTS pos WITH (FORCE)"
admin "CREATE DATABASE pos OWNER pos"
PGPASSWORD=pos psql -h localhost -U pos -d pos -v ON_ERROR_STOP=1 -q -f "$schema"
