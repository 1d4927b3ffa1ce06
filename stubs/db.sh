# Stand-in for the application server's SQL Server: starts PostgreSQL, (re)creates the mes database.
set -e
pg_isready -q || rm -f /run/postgresql/.s.*.lock
service postgresql start
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\" -c 'drop database if exists mes with (force)' -c 'create database mes'"
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d mes" < "$(dirname "$0")/../src/Com.Garravik.MES/Editor/Editor/sql/schema.sql"
