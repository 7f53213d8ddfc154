#!/usr/bin/env bash
# Compila e roda os testes (dotnet test) contra o banco rec_test.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"

bash "$root/scripts/db.sh" rec_test
dotnet test "$root/tests/ValsaVo.UI.API.Tests/ValsaVo.UI.API.Tests.csproj" -nologo
