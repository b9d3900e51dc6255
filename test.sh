#!/bin/bash
# Builds every part and runs all tests under Mono and Xvfb, installing them where missing.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
bash stubs/printer/setup-printer.sh
# pdftoppm turns the stand-in printer's PDF pages into pictures for the print test.
command -v pdftoppm >/dev/null || DEBIAN_FRONTEND=noninteractive apt-get install -y poppler-utils
# libXtst moves the X pointer for the test that drags photos with the mouse.
ls /usr/lib/*/libXtst.so.6 >/dev/null 2>&1 || DEBIAN_FRONTEND=noninteractive apt-get install -y libxtst6
export MONO_IOMAP=all
dotnet build MyAlbum.slnx
xvfb-run -a dotnet test MyAlbum.slnx --no-build
