#!/bin/bash
# On a clean checkout: installs what is missing, builds the site, starts it and runs all tests.
set -e
cd "$(dirname "$0")"
bash install.sh
# The tests run on a new database, loaded from db/schema.sql.
if mysqladmin ping >/dev/null 2>&1; then mysql -e "DROP DATABASE IF EXISTS ${DB_NAME:-fabricerp}"; fi
bash start.sh
dotnet build tests/Tests.csproj -nologo -v q
RUNNER=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)
status=0
MONO_IOMAP=all mono "$RUNNER/xunit.console.exe" tests/bin/FabricErp.Tests.dll -noappdomain -xml /tmp/fabricerp-tests.xml || status=$?
python3 -c "import xml.etree.ElementTree as t; a=t.parse('/tmp/fabricerp-tests.xml').getroot().find('assembly'); print(a.get('passed'), 'passed,', a.get('failed'), 'failed')"
exit $status
