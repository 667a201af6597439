#!/usr/bin/env bash
# Bomb The Boats on Linux (Mono).
#   ./run.sh test    installs what is missing, builds, and runs all tests
#   ./run.sh start   builds, starts the stand-ins (stubs/) on this machine and the game on this display
set -euo pipefail
cd "$(dirname "$0")"

install_missing() {
    if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v openbox >/dev/null \
            || ! command -v xdotool >/dev/null \
            || ! /usr/bin/python3 -c "import aiosmtpd" 2>/dev/null || [ -z "$(fc-list "Liberation Sans")" ]; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb openbox xdotool fonts-liberation python3-aiosmtpd
    fi
}

# Windows Forms lays the forms out by the metrics of their font: Liberation Sans has those of
# the Windows font the forms were drawn with
export FONTCONFIG_FILE="$PWD/fonts.conf"

build() {
    dotnet build stubs/SqlServerStandIn -nologo -v q
    dotnet build tests/BombTheBoats.Tests.csproj -nologo -v q
}

# the port of a setting such as <add key="SQL_Server" value="127.0.0.1,14330" /> in src/App.config
port_of() {
    sed -n "s/.*key=\"$1\" value=\"[^\"]*[,]\([0-9]*\)\".*/\1/p; s/.*key=\"$1\" value=\"\([0-9]*\)\".*/\1/p" src/App.config
}

case "${1:-}" in
    test)
        install_missing
        build
        packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
        # a window manager on a virtual display that holds the board, as on a desktop: it tells the forms
        # which one is active, and the mouse clicks of the tests land on the windows that lie on top
        xvfb-run -a -s "-screen 0 1280x1024x24" sh -c 'openbox 2>/dev/null & sleep 1; mono "$0" "$1" -noshadow -xml "$2"' \
            "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/BombTheBoats.Tests.dll \
            tests/bin/results.xml
        sed -n 's/.*<assembly .* passed="\([0-9]*\)" failed="\([0-9]*\)".*/\1 passed, \2 failed/p' tests/bin/results.xml
        ;;
    start)
        install_missing
        build
        mkdir -p data
        dotnet stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll "$(port_of SQL_Server)" \
            data/BombTheBoats.db src/BombTheBoats.sql &
        /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$(port_of SMTP_Port)" -c aiosmtpd.handlers.Mailbox data/mail &
        trap 'kill $(jobs -p) 2>/dev/null' EXIT
        sleep 2
        mono src/bin/Debug/net48/BombTheBoats.exe
        # Start a New Game ends this copy and starts a new one: the stand-ins serve until the last one ends
        while sleep 2 && grep -qs "BombTheBoats[.]exe" /proc/[0-9]*/cmdline; do :; done
        ;;
    *)
        echo "usage: ./run.sh test | start" >&2
        exit 2
        ;;
esac
