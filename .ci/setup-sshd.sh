#!/usr/bin/env bash
# Installs Debian's openssh-server and starts a separate sshd on 127.0.0.1:2222 for the SFTP
# tests: own config (.ci/sshd/sshd_config), host keys made here, account wdtest/wdtest-pass and an
# authorized ed25519 key whose private half is /tmp/wdtest_ed25519.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
command -v sshd >/dev/null 2>&1 || [ -x /usr/sbin/sshd ] || apt-get install -y -qq openssh-server >/dev/null
D=/etc/ssh-wdtest
mkdir -p $D/authorized_keys /run/sshd
for t in ed25519 ecdsa rsa; do
  [ -f $D/ssh_host_${t}_key ] || ssh-keygen -q -t $t -N '' -f $D/ssh_host_${t}_key
done
id wdtest >/dev/null 2>&1 || useradd -m -s /bin/bash wdtest
echo 'wdtest:wdtest-pass' | chpasswd
[ -f /tmp/wdtest_ed25519 ] || ssh-keygen -q -t ed25519 -N '' -C wdtest -f /tmp/wdtest_ed25519

cp /tmp/wdtest_ed25519.pub $D/authorized_keys/wdtest
chmod 755 $D $D/authorized_keys; chmod 644 $D/authorized_keys/wdtest
cp sshd/sshd_config $D/sshd_config
if [ -f /run/sshd-wdtest.pid ] && kill -0 "$(cat /run/sshd-wdtest.pid)" 2>/dev/null; then
  kill "$(cat /run/sshd-wdtest.pid)"; sleep 1
fi
/usr/sbin/sshd -f $D/sshd_config
for i in $(seq 1 20); do
  (exec 3<>/dev/tcp/127.0.0.1/2222) 2>/dev/null && { echo "sshd up on 127.0.0.1:2222"; exit 0; }
  sleep 0.5
done
echo "sshd did not start" >&2; exit 1
