#!/usr/bin/env bash
# Installs and starts the Firebird 3 server that 018_ElreviaVcl (InterBase Express) is tested against.
# Listens on 127.0.0.1:3050 only; SYSDBA password "masterkey"; test database alias "ibtest"
# (/var/lib/firebird/3.0/data/ibtest.fdb). Idempotent and non-interactive.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
FBPASS=masterkey
CONF=/etc/firebird/3.0
DB=/var/lib/firebird/3.0/data/ibtest.fdb

if ! dpkg -s firebird3.0-server libfbclient2 firebird3.0-utils >/dev/null 2>&1; then
  apt-get install -y -qq firebird3.0-server libfbclient2 firebird3.0-utils >/dev/null
fi

# 127.0.0.1 only, default port; the test database gets an alias.
sed -i -E 's/^#?\s*RemoteBindAddress\s*=.*/RemoteBindAddress = 127.0.0.1/' "$CONF/firebird.conf"
grep -q '^RemoteServicePort' "$CONF/firebird.conf" || echo 'RemoteServicePort = 3050' >> "$CONF/firebird.conf"
grep -q '^ibtest' "$CONF/databases.conf" || echo "ibtest = $DB" >> "$CONF/databases.conf"

running() { pidof fbguard >/dev/null 2>&1 || pidof firebird >/dev/null 2>&1; }
login_ok() { fbsvcmgr 127.0.0.1:service_mgr user SYSDBA password "$1" info_server_version >/dev/null 2>&1; }

if ! running; then
  # The SYSDBA password is set through the embedded engine while the server is down.
  mkdir -p /run/firebird3.0 && chown firebird:firebird /run/firebird3.0
  echo "ALTER USER SYSDBA PASSWORD '$FBPASS';" | \
    runuser -u firebird -- isql-fb -q -user SYSDBA /var/lib/firebird/3.0/system/security3.fdb || \
    echo "CREATE USER SYSDBA PASSWORD '$FBPASS';" | \
    runuser -u firebird -- isql-fb -q -user SYSDBA /var/lib/firebird/3.0/system/security3.fdb
  runuser -u firebird -- /usr/sbin/fbguard -daemon -forever -pidfile /run/firebird3.0/firebird.pid
fi

for i in $(seq 1 30); do
  (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break
  sleep 1
done

# A server the package already started has the package's generated password: change it to ours.
if ! login_ok "$FBPASS"; then
  OLDPASS=$(sed -n -E 's/^ISC_PASSWORD="?([^"]*)"?$/\1/p' "$CONF/SYSDBA.password")
  fbsvcmgr 127.0.0.1:service_mgr user SYSDBA password "$OLDPASS" \
    action_modify_user sec_username SYSDBA sec_password "$FBPASS"
fi
sed -i -E "s/^ISC_PASSWORD=.*/ISC_PASSWORD=\"$FBPASS\"/" "$CONF/SYSDBA.password"

if [ ! -f "$DB" ]; then
  echo "CREATE DATABASE '127.0.0.1:$DB' USER 'SYSDBA' PASSWORD '$FBPASS' PAGE_SIZE 8192 DEFAULT CHARACTER SET UTF8;" | isql-fb -q
fi
echo "SELECT 1 FROM RDB\$DATABASE;" | isql-fb -q -user SYSDBA -password "$FBPASS" 127.0.0.1:ibtest >/dev/null
