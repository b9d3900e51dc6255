#!/bin/bash
# Starts the screen saver (/s by default). On Windows its installer wrote where the main program
# keeps its database into the registry key that the screen saver reads; Mono keeps the registry
# in files, so this fills that key from the main program's app settings first.
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
main="$root/005_MyAlbum/bin/Debug"
setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$main/MyAlbum.exe.config"; }
dbdir="$(setting DBDir)"
case "$dbdir" in /*) ;; *) dbdir="$main/$dbdir" ;; esac
# The key's path as the screen saver names it, lower-cased as Mono stores it.
key="$(grep -o 'OpenSubKey("[^"]*")' "$root/006_MyAlbum/src/AlbumManagerScreenSaver.cs" | cut -d'"' -f2 | tr 'A-Z' 'a-z' | paste -sd/)"
registry="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/$key"
mkdir -p "$registry"
cat > "$registry/values.xml" <<XML
<values>
<value name="QAlbumPath" type="string">$main/</value>
<value name="dbdir" type="string">$dbdir</value>
<value name="dbname" type="string">$(setting DBName)</value>
</values>
XML
cd "$main"
exec env MONO_IOMAP=all mono "$root/006_MyAlbum/bin/Debug/MyAlbumScreenSaver.exe" "${@:-/s}"
