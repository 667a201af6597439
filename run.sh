#!/usr/bin/env bash
# Bomb The Boats on Linux (Mono).
#   ./run.sh test    installs what is missing, builds, and runs all tests
set -euo pipefail
cd "$(dirname "$0")"

install_missing() {
    if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb
    fi
}

build() {
    dotnet build tests/BombTheBoats.Tests.csproj -nologo -v q
}

case "${1:-}" in
    test)
        install_missing
        build
        packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
        xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
            tests/bin/Debug/net48/BombTheBoats.Tests.dll -noshadow
        ;;
    *)
        echo "usage: ./run.sh test" >&2
        exit 2
        ;;
esac
