#!/usr/bin/env bash
# Sobe o ValsaVo.UI.API em http://127.0.0.1:8080: banco rec, build, fastcgi-mono-server4 e nginx,
# em primeiro plano até Ctrl+C.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"

bash "$root/scripts/db.sh" rec
dotnet build "$root/src/ValsaVo.UI.API.csproj" -nologo -v q

fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
trap 'kill $fastcgi' EXIT
nginx -p "$root/" -c scripts/nginx.conf -e stderr -g 'daemon off;'
