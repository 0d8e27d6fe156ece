#!/usr/bin/env bash
# Starts a private sshd on 127.0.0.1:${SSH_TEST_PORT:-2222} for the SSH tests, with its own host key and config,
# and the test users: sshtest (password login) and sshlocked (locked password).
set -euo pipefail
PORT="${SSH_TEST_PORT:-2222}"
DIR=/tmp/security-sshd
mkdir -p "$DIR" /run/sshd
id sshtest >/dev/null 2>&1 || useradd -m -s /bin/bash sshtest
echo 'sshtest:Sshtest#123' | chpasswd
id sshlocked >/dev/null 2>&1 || useradd -m -s /bin/bash sshlocked
passwd -l sshlocked >/dev/null
[ -f "$DIR/host_rsa" ] || ssh-keygen -q -t rsa -b 2048 -N '' -f "$DIR/host_rsa"
cat > "$DIR/sshd_config" <<CFG
Port $PORT
ListenAddress 127.0.0.1
HostKey $DIR/host_rsa
PidFile $DIR/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication yes
UsePAM yes
PermitRootLogin no
AllowTcpForwarding yes
Subsystem sftp internal-sftp
HostKeyAlgorithms +ssh-rsa
PubkeyAcceptedAlgorithms +ssh-rsa
KexAlgorithms +diffie-hellman-group14-sha1,diffie-hellman-group1-sha1,diffie-hellman-group-exchange-sha1
Ciphers +aes128-cbc,aes256-cbc,3des-cbc
MACs +hmac-sha1
CFG
if [ -f "$DIR/sshd.pid" ] && kill -0 "$(cat "$DIR/sshd.pid")" 2>/dev/null; then
  kill "$(cat "$DIR/sshd.pid")"; sleep 1
fi
# sshd records a terminal login in utmp only when the file exists (a container may lack it); SyncUsers reads it
[ -e /var/run/utmp ] || install -m 664 -g utmp /dev/null /var/run/utmp
# and in wtmp only when that file exists (the UNIX discovery reads a user's last logon from it)
[ -e /var/log/wtmp ] || install -m 664 -g utmp /dev/null /var/log/wtmp
/usr/sbin/sshd -f "$DIR/sshd_config"
# For tests/Desktop.Tests: sshsu, a second user with a known password and a non-bash login shell, for the su
# reconciliation and the plain passwd listing; the Cisco-style show/section scripts on sshtest's PATH (~/bin, which
# Debian's .profile adds) for the network-device discovery, and a .hushlogin so that its logins print no motd (as a device's).
id sshsu >/dev/null 2>&1 || useradd -m -s /bin/sh sshsu
echo 'sshsu:Sshsu#456' | chpasswd
install -d -o sshtest -g sshtest /home/sshtest/bin
install -m 755 -o sshtest -g sshtest "$(dirname "$0")/../tests/Desktop.Tests/cisco/show" "$(dirname "$0")/../tests/Desktop.Tests/cisco/section" /home/sshtest/bin/
install -m 644 -o sshtest -g sshtest /dev/null /home/sshtest/.hushlogin
# sudo rights for sshtest (the discovery through sudo), where sudo is installed
if [ -d /etc/sudoers.d ]; then echo 'sshtest ALL=(ALL:ALL) ALL' > /etc/sudoers.d/sshtest; chmod 440 /etc/sudoers.d/sshtest; fi
