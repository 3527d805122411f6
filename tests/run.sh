#!/usr/bin/env bash
# Builds the solution, then runs the xunit tests under Mono with the xunit console runner inside
# Xvfb, one test at a time (the program keeps its services and notification centre in static slots);
# the last line is "N passed, N failed". Exit code 0 only when every test passed.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Fenmelor.sln -c Debug -nologo -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p tests/out
status=0
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Debug/Fenmelor.Tests.dll -noshadow -nologo -parallel none -xml tests/out/results.xml "$@" || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("tests/out/results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $status
