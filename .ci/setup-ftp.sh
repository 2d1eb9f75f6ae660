#!/usr/bin/env bash
# Installs vsftpd and starts it on loopback for the FTP connector tests:
# plain/explicit TLS on 127.0.0.1:2121, implicit TLS on 127.0.0.1:9990 (passive ports 40000-40100),
# user wdftp / wdftp-pass, with a self-signed test certificate made here.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
command -v vsftpd >/dev/null || apt-get install -y -qq vsftpd openssl >/dev/null
# puttygen and ssh-keygen: the Hostkey test reads the keys it generates with them.
command -v puttygen >/dev/null && command -v ssh-keygen >/dev/null || apt-get install -y -qq putty-tools openssh-client >/dev/null
mkdir -p /var/run/vsftpd/empty /etc/ssl/wd-ftp
if [ ! -f /etc/ssl/wd-ftp/cert.pem ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=127.0.0.1" \
    -keyout /etc/ssl/wd-ftp/key.pem -out /etc/ssl/wd-ftp/cert.pem 2>/dev/null
fi
id wdftp >/dev/null 2>&1 || useradd -m -s /bin/bash wdftp
echo 'wdftp:wdftp-pass' | chpasswd
for c in vsftpd vsftpd-implicit; do
  port=$(sed -n 's/^listen_port=//p' ftp/$c.conf)
  if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
    cp ftp/$c.conf /etc/wd-$c.conf
    vsftpd /etc/wd-$c.conf
  fi
done
for port in 2121 9990; do
  for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
done
echo "vsftpd up on 127.0.0.1:2121 and :9990"
