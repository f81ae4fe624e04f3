#!/usr/bin/env bash
# Stops what scripts/start.sh started.
root=$(cd "$(dirname "$0")/.." && pwd)
kill "$(cat "${RUN:-$root/.run}/start.pid")"
