#!/bin/sh
# Builds and starts the program under Xvfb (display :99 unless DISPLAY is set), with every
# stand-in it needs: the directory of corp.local, a fresh working copy of the Exchange mailboxes,
# the domain's computers PC01 and PC02, this machine as workstation ws01.corp.local, and Internet
# Explorer (stubs/browser, first on PATH).
set -e
repo=$(cd "$(dirname "$0")" && pwd)
dotnet build "$repo/src" -nologo -v q
"$repo/stubs/directory/start.sh"
for pc in PC01 PC02; do
    rm -rf "/$pc"
    cp -r "$repo/stubs/computers/$pc" "/$pc"
done
export EXCHANGE_STANDIN_ROOT=${EXCHANGE_STANDIN_ROOT:-/tmp/exchange-standin}
rm -rf "$EXCHANGE_STANDIN_ROOT"
cp -r "$repo/stubs/exchange/mailboxes" "$EXCHANGE_STANDIN_ROOT"
export DISPLAY=${DISPLAY:-:99}
# A display runs when the pid in its lock file lives; a killed one leaves its lock and socket.
if ! kill -0 $(cat "/tmp/.X${DISPLAY#:}-lock" 2>/dev/null) 2>/dev/null; then
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 1
fi
export MONO_IOMAP=all
export PATH="$repo/stubs/browser:$PATH"
cd "$repo/src/bin/Debug/net48"
exec "$repo/stubs/workstation.sh" mono PrinoVex.ExchangeExport.exe
