#!/usr/bin/env bash
# Runs 004's CrashDumpUploader.exe (built by dotnet build) against the stand-in crash-report
# server (server.py beside this file) instead of the real one:
#   bash stubs/CrashReportServer/run-uploader.sh <archiveDir> <handledDir> <logDir>
# It starts the server with a certificate made for the run in a temp folder, trusts the run's CA
# for Mono under a temp HOME, runs the uploader with MONO_IOMAP=all, lists what the server stored,
# stops the server and exits with the uploader's exit code.
set -u
here=$(cd "$(dirname "$0")" && pwd)
run=$(mktemp -d)
python3 "$here/server.py" "$run" > "$run/server.out" &
server=$!
until [ -s "$run/server.out" ] || ! kill -0 $server 2>/dev/null; do sleep 0.2; done
mkdir "$run/home"
HOME="$run/home" cert-sync --quiet --user "$run/ca.crt"
args=(); for arg in "$@"; do args+=("$(realpath -m "$arg")"); done
HOME="$run/home" CRASH_REPORT_SERVER_URL=$(head -1 "$run/server.out") MONO_IOMAP=all \
  mono "$here/../../004_FenmelorCrashReporting/bin/Debug/CrashDumpUploader.exe" "${args[@]}"
code=$?
kill $server
tail -n +2 "$run/server.out"
rm -rf "$run"
exit $code
