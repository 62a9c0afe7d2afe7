#!/usr/bin/env bash
# Starts the database servers the tests use, on 127.0.0.1 only.
# PostgreSQL: user enterprise / password enterprise, databases enterprise_web and enterprise_db.
set -euo pipefail
PGVER=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | grep -q online; then
  pg_ctlcluster "$PGVER" main start || service postgresql start
fi
su postgres -c "psql -v ON_ERROR_STOP=1 -q" <<'SQL'
DO $$ BEGIN
  IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'enterprise') THEN
    CREATE ROLE enterprise LOGIN SUPERUSER PASSWORD 'enterprise';
  END IF;
END $$;
SQL
for db in enterprise_web enterprise_db; do
  su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='$db'\"" | grep -q 1 || su postgres -c "createdb -O enterprise $db"
done
