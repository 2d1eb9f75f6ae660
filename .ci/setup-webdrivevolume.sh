#!/usr/bin/env bash
# The native WebDriveVolume stand-in (stubs/WebDriveVolume) is compiled by the build with the C
# compiler; this makes sure one is installed. Idempotent, non-interactive.
set -euo pipefail
command -v cc >/dev/null 2>&1 || apt-get install -y -qq gcc libc6-dev >/dev/null
