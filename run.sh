#!/usr/bin/env bash
# The project's commands, on a clean checkout as well:
#   ./run.sh test     installs what is missing (Debian's Mono and PostgreSQL packages), starts the
#                     database and the SQL Server stand-in (stubs/), builds and runs the tests
#   ./run.sh example  the same start, then builds and runs the example program
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg-query -W -f='${Status}' mono-devel 2>/dev/null | grep -q 'ok installed'; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel
fi
bash stubs/start.sh  # installs PostgreSQL where missing
case "${1:-test}" in
  test) dotnet test BrazilFootballGameDomainModel.slnx ;;
  example)
    dotnet build examples/Example/Example.csproj -c Release -nologo -v q
    mono examples/Example/bin/Release/net48/Example.exe ;;
  *) echo "usage: ./run.sh test|example" >&2; exit 2 ;;
esac
