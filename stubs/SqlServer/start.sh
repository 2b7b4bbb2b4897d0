#!/usr/bin/env bash
# Starts the machine's PostgreSQL cluster and the SQL Server stand-in (this folder) on
# 127.0.0.1:${SQLSTANDIN_PORT:-1433}, unless it already answers there.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
port=${SQLSTANDIN_PORT:-1433}
pg_lsclusters -h | grep -q online || pg_ctlcluster "$(pg_lsclusters -h | head -1 | cut -d' ' -f1)" main start
user=$(whoami)
su postgres -c "psql -tAc \"select 1 from pg_roles where rolname='$user'\"" | grep -q 1 || su postgres -c "createuser -s $user"
psql -h /var/run/postgresql -d postgres -tAc "select 1 from pg_database where datname='sqlserver'" | grep -q 1 \
  || createdb -h /var/run/postgresql sqlserver
if ! (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null; then
  dotnet build "$here/SqlServer.csproj" -o "$root/bin/SqlServer" -v q -nologo
  nohup dotnet "$root/bin/SqlServer/SqlServer.dll" "$port" > "$root/bin/SqlServer.log" 2>&1 &
  echo $! > "$root/bin/SqlServer.pid"
  for i in $(seq 100); do (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break; sleep 0.2; done
fi
