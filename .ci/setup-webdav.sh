#!/usr/bin/env bash
# Installs Apache and starts its own instance on loopback for the WebDAV connector tests:
# http://127.0.0.1:8080/dav/ with mod_dav/dav_fs/dav_lock, Basic auth, user wddav / wddav-pass.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
command -v apache2 >/dev/null && command -v htpasswd >/dev/null || apt-get install -y -qq apache2 apache2-utils >/dev/null
mkdir -p /var/lib/wd-dav/data /var/lib/wd-dav/lock
chown -R www-data:www-data /var/lib/wd-dav/data /var/lib/wd-dav/lock
htpasswd -bc /var/lib/wd-dav/htpasswd wddav wddav-pass 2>/dev/null
if ! (exec 3<>/dev/tcp/127.0.0.1/8080) 2>/dev/null; then
  apache2 -f "$PWD/webdav/httpd.conf" -k start
fi
for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/8080) 2>/dev/null && break; sleep 0.2; done
echo "apache WebDAV up on http://127.0.0.1:8080/dav/"
