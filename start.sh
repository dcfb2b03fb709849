#!/bin/bash
# Builds and starts DropCompress from its build output folder, on the user's X display or, when
# there is none, on Xvfb (screen :99). It first prepares what a Windows host and the installer
# would already have: the HKCU Run key and the shared profiles folder.
set -e
cd "$(dirname "$0")"
dotnet build src/DropCompress.csproj -c Release
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
$SUDO mkdir -p /usr/share/PDFCompress
[ -w /usr/share/PDFCompress ] || $SUDO chmod a+rwx /usr/share/PDFCompress
xvfb=
if [ -z "$DISPLAY" ]; then
    Xvfb :99 -screen 0 1280x1024x24 &
    xvfb=$!
    export DISPLAY=:99
    sleep 1
fi
cd src/bin/Release/net48
status=0
mono DropCompress.exe || status=$?
[ -z "$xvfb" ] || kill "$xvfb"
exit $status
