#!/bin/sh
# Builds the program and runs its tests: starts the directory stand-in afresh and Xvfb (display
# :99 unless DISPLAY is set) when none runs, then runs the tests as workstation ws01.corp.local.
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
"$repo/stubs/directory/start.sh"
export DISPLAY=${DISPLAY:-:99}
# A display runs when the pid in its lock file lives; a killed one leaves its lock and socket.
if ! kill -0 $(cat "/tmp/.X${DISPLAY#:}-lock" 2>/dev/null) 2>/dev/null; then
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 1
fi
exec "$repo/stubs/workstation.sh" env MONO_IOMAP=all dotnet test "$repo/tests" "$@"
