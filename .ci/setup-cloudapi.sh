#!/usr/bin/env bash
# Starts the cloud stand-in (stubs/CloudApi) on 127.0.0.1:443 with TLS: maps the service host
# names to 127.0.0.1 in /etc/hosts, makes a test CA and a server certificate for those names
# (generated here, under $CLOUDAPI_DIR, never committed), trusts the CA system-wide, builds
# the stand-in and starts it in the background. Idempotent: a running stand-in is left alone.
set -euo pipefail
cd "$(dirname "$0")/.."
DIR="${CLOUDAPI_DIR:-/tmp/cloudapi}"
HOSTS="api.dropboxapi.com content.dropboxapi.com api.dropbox.com graph.microsoft.com login.microsoftonline.com api.box.com upload.box.com www.googleapis.com"
mkdir -p "$DIR/data"

for h in $HOSTS; do
  grep -qE "^127\.0\.0\.1[[:space:]]+$h\$" /etc/hosts || echo "127.0.0.1 $h" >> /etc/hosts
done

if [ ! -f "$DIR/server.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj "/CN=CloudApi stand-in test CA" \
    -keyout "$DIR/ca.key" -out "$DIR/ca.pem" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=cloudapi stand-in" \
    -keyout "$DIR/server.key" -out "$DIR/server.csr" 2>/dev/null
  san=$(for h in $HOSTS; do printf 'DNS:%s,' "$h"; done)
  printf 'subjectAltName=%s\nextendedKeyUsage=serverAuth\nbasicConstraints=CA:FALSE\n' "${san%,}" > "$DIR/server.ext"
  openssl x509 -req -in "$DIR/server.csr" -CA "$DIR/ca.pem" -CAkey "$DIR/ca.key" -CAcreateserial \
    -days 30 -extfile "$DIR/server.ext" -out "$DIR/server.pem" 2>/dev/null
fi
if ! cmp -s "$DIR/ca.pem" /usr/local/share/ca-certificates/cloudapi-test-ca.crt; then
  cp "$DIR/ca.pem" /usr/local/share/ca-certificates/cloudapi-test-ca.crt
  update-ca-certificates >/dev/null
fi

# The refresh token the sign-in stand-in accepts (tests read it from here).
[ -f "$DIR/data/refresh-tokens.txt" ] || echo "cloudapi-test-refresh-token" > "$DIR/data/refresh-tokens.txt"

up() { curl -s -o /dev/null --max-time 2 -X POST https://api.dropbox.com/oauth2/token; }
if ! up; then
  dotnet build stubs/CloudApi/CloudApi.csproj -c Release --no-incremental -o "$DIR/bin" -v q -nologo >/dev/null
  nohup dotnet "$DIR/bin/CloudApi.dll" "$DIR/data" "$DIR/server.pem" "$DIR/server.key" > "$DIR/server.log" 2>&1 &
  echo $! > "$DIR/server.pid"
  for _ in $(seq 1 60); do up && break; sleep 1; done
  up || { echo "cloud stand-in did not start; see $DIR/server.log" >&2; tail -20 "$DIR/server.log" >&2; exit 1; }
fi
echo "cloud stand-in up on 127.0.0.1:443 (data $DIR/data, refresh token in $DIR/data/refresh-tokens.txt)"
