#!/bin/bash
# Installs what is missing (Debian packages), builds, starts the site on a fresh database and runs the tests over HTTP.
# Prints "N passed, N failed" on its last line.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
cd "$ROOT"
if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! [ -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ]; then
  apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light
fi
dotnet build VelbeTix.slnx -c Release -nologo -v q
scripts/stop.sh
rm -f VelbeTixWeb/App_Data/velbetix.db
PORT="${PORT:-8080}" scripts/start.sh
export VELBETIX_URL="http://127.0.0.1:${PORT:-8080}"
set +e
mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Release/net48/VelbeTix.Tests.dll -noshadow | tee run/tests.log
rc=${PIPESTATUS[0]}
scripts/stop.sh
total=$(grep -o 'Total: [0-9]*' run/tests.log | tail -1 | grep -o '[0-9]*')
failed=$(( $(grep -o 'Failed: [0-9]*' run/tests.log | tail -1 | grep -o '[0-9]*') + $(grep -o 'Errors: [0-9]*' run/tests.log | tail -1 | grep -o '[0-9]*') ))
echo "$(( ${total:-0} - failed )) passed, $failed failed"
exit $rc
