#!/bin/bash
# Builds the site and serves it at http://127.0.0.1:8080/ until stopped (Ctrl+C or kill).
# With a command as arguments, runs it once the site answers, then stops the site.
cd "$(dirname "$0")" || exit 1
npm install && dotnet build -v q || exit 1
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 & fastcgi=$!
nginx -p "$PWD" -c "$PWD/nginx.conf" & web=$!
trap 'kill $fastcgi $web' EXIT
trap exit INT TERM
if [ $# -gt 0 ]; then
    for i in {1..120}; do curl -sf -o /dev/null http://127.0.0.1:8080/ && break; sleep 1; done
    "$@"
    exit
fi
wait
