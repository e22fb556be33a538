#!/usr/bin/env bash
# Starts the SQL Server stand-in: MariaDB (Debian's mariadb-server) on 127.0.0.1:3306 with the product's
# database `dae` (dropped, recreated and loaded from database/*.sql in name order on every start, so a
# run starts from the seed), then the TDS listener (this folder) on 127.0.0.1:1433. Idempotent.
set -euo pipefail
cd "$(dirname "$0")/../.."
LOG=/tmp/sqlserver-standin.log
if ! command -v mariadbd >/dev/null; then
	export DEBIAN_FRONTEND=noninteractive
	apt-get install -y -q mariadb-server >/dev/null || { apt-get update -q >/dev/null && apt-get install -y -q mariadb-server >/dev/null; }
fi
if ! mariadb-admin -uroot ping >/dev/null 2>&1; then
	mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
	if [ ! -d /var/lib/mysql/mysql ]; then
		mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
	fi
	setsid mariadbd --user=mysql --datadir=/var/lib/mysql --bind-address=127.0.0.1 --port=3306 \
		--socket=/run/mysqld/mysqld.sock --pid-file=/run/mysqld/mysqld.pid >/tmp/mariadb.log 2>&1 < /dev/null &
	for i in $(seq 60); do mariadb-admin -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -uroot <<'SQL'
DROP DATABASE IF EXISTS dae;
CREATE DATABASE dae CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'dae'@'127.0.0.1' IDENTIFIED BY 'dae';
CREATE USER IF NOT EXISTS 'dae'@'localhost' IDENTIFIED BY 'dae';
GRANT ALL PRIVILEGES ON dae.* TO 'dae'@'127.0.0.1', 'dae'@'localhost';
SQL
for f in database/*.sql; do
	if [ -e "$f" ]; then mariadb -uroot --default-character-set=utf8mb4 dae < "$f"; fi
done
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
	dotnet build stubs/sqlserver/sqlserver.csproj -nologo -v q -clp:ErrorsOnly
	setsid dotnet stubs/sqlserver/bin/Debug/sqlserver.dll >"$LOG" 2>&1 < /dev/null &
	echo $! > /tmp/sqlserver-standin.pid
	for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 1; done
fi
(exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null || { echo "SQL Server stand-in did not start, see $LOG" >&2; exit 1; }
