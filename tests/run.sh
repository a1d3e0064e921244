#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests in process beside the program (so
# Application.StartupPath is the folder holding the program's data). Needs an X display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build GalvoTec.slnx -nologo -v q
cd tests/GalvoTec.Tests/bin/Debug
MONO_IOMAP=all timeout 1200 mono nunit3-console.exe GalvoTec.Tests.dll --inprocess --noresult "$@"
