#!/bin/bash
# Stand-in for the server that publishes the program's current version: serves www/ (version.txt
# holds the published version) on 127.0.0.1:8765, where the program's app config points.
cd "$(dirname "$0")/www"
exec python3 -m http.server 8765 --bind 127.0.0.1
