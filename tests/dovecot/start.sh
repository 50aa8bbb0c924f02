#!/usr/bin/env bash
# Starts the tests' dovecot in folder $1 (made if missing) with the user tester@example.com,
# password secret, and the messages under mail/. Stop it with: doveadm -c $1/dovecot.conf stop
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=$(mkdir -p "$1" && cd "$1" && pwd)
mkdir -p "$dir/run" "$dir/state" "$dir/mail/tester@example.com"
cp -r "$here/mail/." "$dir/mail/tester@example.com/"
echo 'tester@example.com:{PLAIN}secret' > "$dir/users"
sed "s|DIR|$dir|g" "$here/dovecot.conf" > "$dir/dovecot.conf"
chmod 755 "$dir"
chown -R nobody:nogroup "$dir/mail"
dovecot -c "$dir/dovecot.conf"
for i in $(seq 50); do
  (exec 3<>/dev/tcp/127.0.0.1/1143) 2>/dev/null && exit 0
  sleep 0.1
done
echo "dovecot did not start: see $dir/dovecot.log" >&2
exit 1
