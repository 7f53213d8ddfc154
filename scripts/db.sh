#!/usr/bin/env bash
# Garante que o PostgreSQL está no ar e que o banco $1 (padrão: rec) existe, do usuário rec, com o
# esquema de src/App_Data/rec.sql. Usado pelo start.sh e pelo test.sh.
set -euo pipefail
db="${1:-rec}"
root="$(cd "$(dirname "$0")/.." && pwd)"
cd /tmp

if [ -z "$(pg_lsclusters -h)" ]; then
    pg_createcluster "$(ls /usr/lib/postgresql | sort -V | tail -n 1)" main
fi
pg_lsclusters -h | while read -r versao cluster _ status _; do
    [ "$status" = online ] || pg_ctlcluster "$versao" "$cluster" start
done

runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -c \
    "DO \$\$ BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'rec') THEN CREATE ROLE rec LOGIN PASSWORD 'rec'; END IF; END \$\$;"
if [ -z "$(runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_database WHERE datname = '$db'")" ]; then
    runuser -u postgres -- createdb -O rec "$db"
fi
PGPASSWORD=rec psql -h 127.0.0.1 -U rec -d "$db" -q -v ON_ERROR_STOP=1 -c "SET client_min_messages = warning" -f "$root/src/App_Data/rec.sql"
