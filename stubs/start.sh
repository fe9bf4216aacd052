#!/usr/bin/env bash
# Starts the program with its stand-ins: builds both, starts the site stand-in on the port that
# App.config names, puts the updater stand-in beside the program and the browser stand-in on
# PATH, and runs the program under Mono. Needs a display (run it under xvfb-run -a without one).
# SITE_THROTTLE (bytes per second, default 400000) slows the site so a download can be watched.
set -e
here=$(cd "$(dirname "$0")" && pwd)
program="$here/../brileDexClientVideoDownLoader"
make -s -C "$here"
dotnet build "$program" -nologo -v q
out="$program/bin/Debug/net48"
cp "$here/DRM.Update.exe" "$out/"
port=$(grep -o '127\.0\.0\.1:[0-9]*' "$program/src/App.config" | head -n 1 | cut -d: -f2)
python3 "$here/site.py" "$port" --throttle "${SITE_THROTTLE:-400000}" &
site=$!
trap 'kill $site' EXIT
cd "$out"
MONO_IOMAP=all LD_LIBRARY_PATH="$here/bin" PATH="$here:$PATH" mono brileDexClientVideoDownLoader.exe
