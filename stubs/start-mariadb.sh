#!/usr/bin/env bash
# Stand-in for the portal's SQL Server: installs Debian's MariaDB when it is missing, starts it when
# it is not running, and creates the database MediationPortal afresh from db/schema.sql and
# db/sample-data.sql, with the user of ConnectionFactory's default connection string.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mariadbd >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    service mariadb start
fi

mariadb <<'SQL'
DROP DATABASE IF EXISTS MediationPortal;
CREATE DATABASE MediationPortal;
CREATE USER IF NOT EXISTS 'reporting'@'localhost' IDENTIFIED BY 'reporting';
GRANT ALL ON MediationPortal.* TO 'reporting'@'localhost';
SQL
cat db/schema.sql db/sample-data.sql | mariadb -ureporting -preporting MediationPortal
echo "MariaDB is running with the database MediationPortal."
