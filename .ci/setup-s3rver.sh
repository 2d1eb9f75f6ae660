#!/usr/bin/env bash
# Installs npm's s3rver (an S3 server that checks V2 signatures and lets V4 ones through
# unchecked; keys S3RVER/S3RVER) under
# .ci/s3rver/node_modules and starts it on 127.0.0.1:4568 with its data under /tmp.
set -euo pipefail
cd "$(dirname "$0")/s3rver"
if ! command -v npm >/dev/null 2>&1; then
  apt-get install -y -qq nodejs npm >/dev/null
fi
[ -x node_modules/.bin/s3rver ] || npm install --no-audit --no-fund --silent
if ! (exec 3<>/dev/tcp/127.0.0.1/4568) 2>/dev/null; then
  mkdir -p /tmp/s3rver-data
  nohup node_modules/.bin/s3rver --address 127.0.0.1 --port 4568 --directory /tmp/s3rver-data --silent >/tmp/s3rver.log 2>&1 &
  for i in $(seq 1 30); do (exec 3<>/dev/tcp/127.0.0.1/4568) 2>/dev/null && break; sleep 1; done
fi
(exec 3<>/dev/tcp/127.0.0.1/4568) 2>/dev/null && echo "s3rver listening on 127.0.0.1:4568"
