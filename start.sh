#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:8080/ (after `dotnet build`): the SQL Server stand-in,
# Mono's FastCGI server and nginx in front of it. Ctrl-C stops all three.
cd "$(dirname "$0")"
export MONO_IOMAP=all SITE_DB="${SITE_DB:-data/site.db}"
mkdir -p run "$(dirname "$SITE_DB")"
trap 'trap - EXIT; kill 0' INT TERM EXIT
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll &
fastcgi-mono-server4 /applications=/:"$PWD/src/Microsoft" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf -g 'daemon off;' &
wait
