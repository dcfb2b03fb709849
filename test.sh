#!/bin/bash
# Installs what is missing (Mono, Xvfb), builds the program, its stand-ins and the tests, and runs
# the tests under Mono and Xvfb. The tests use a registry of their own (HOME is a temp folder).
set -e
cd "$(dirname "$0")"
SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    $SUDO apt-get update
    DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mono-complete xvfb xauth
fi
dotnet build tests/DropCompress.Tests.csproj -c Release
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
$SUDO mkdir -p /usr/share/PDFCompress
home="$(mktemp -d)"
HOME="$home" LANG=en_US.UTF-8 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Release/net48/DropCompress.Tests.dll -noshadow -appdomains denied "$@"
