#!/usr/bin/env bash
# Runs the built launcher in a temporary folder laid out like an install, one check for each job.
cd "$(dirname "$0")/.." || exit 2
T=$(mktemp -d)
trap 'rm -rf "$T"' EXIT
D="$T/AppData/LocalLow/Example Company Co_, L_t_d_/VRer! Viewer"
F="$D/VRerViewerLauncher.txt"
# The data folder is left missing, as before the viewer first runs.
mkdir -p "$T/Launcher/bin"
cp bin/Debug/net48/VirerViewerLauncher.exe "$T/Launcher/bin/" || exit 2
cc -o "$T/VRer! Viewer.exe" stubs/viewer.c || exit 2
passed=0 failed=0

launch() { XDG_DATA_HOME="$T/AppData/Local" MONO_IOMAP=all mono "$T/Launcher/bin/VirerViewerLauncher.exe" "$@" >> "$T/out" 2>&1; }
# Waits a few seconds at most for the stand-in's line.
started() { for _ in $(seq 50); do grep -qx "viewer started with $1" "$T/out" && return; sleep 0.1; done; return 1; }
result() { if [ $? -eq 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }

launch
[ ! -s "$T/out" ] && [ ! -e "$F" ]
result "no token: nothing is started or written"

launch tok1
started tok1 && [ -f "$F" ] && [ ! -s "$F" ]
result "token: the viewer starts and the hand-off file is there, empty"

launch tok2
started tok2 && printf tok2 | cmp -s - "$F"
result "token while a viewer runs: the token is handed off"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
