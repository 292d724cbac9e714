#!/bin/sh
# Builds the program and runs its tests: starts the directory stand-in afresh, then runs the tests
# as workstation ws01.corp.local on a display of their own (xvfb-run picks a free one and stops it
# afterwards; -ac because the workstation's host name is not the one xauth would file its key under),
# with the Internet Explorer stand-in (stubs/browser) first on PATH.
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
"$repo/stubs/directory/start.sh"
export PATH="$repo/stubs/browser:$PATH"
exec xvfb-run -a -s "-ac -screen 0 1280x1024x24" \
    "$repo/stubs/workstation.sh" env MONO_IOMAP=all dotnet test "$repo/tests" "$@"
