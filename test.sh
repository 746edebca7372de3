#!/bin/bash
# Builds and serves a copy of the site over fresh databases on port 8090, then runs the
# tests in tests/ against it over HTTP.
cd "$(dirname "$0")"
export STORE_SITE=$(mktemp -d) STORE_URL=http://127.0.0.1:8090/
SITE=$STORE_SITE PORT=8090 setsid ./start.sh &
SERVER=$!
trap 'kill -- -$SERVER; wait; rm -rf "$STORE_SITE"' EXIT
until curl -sf -o /dev/null $STORE_URL; do kill -0 $SERVER || exit 1; sleep 1; done
dotnet test tests
