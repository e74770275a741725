#!/usr/bin/env bash
# Starts (or, with "stop", stops) a Dovecot POP3 server for the tests on 127.0.0.1:11110.
# Everything lives in $POP3_DIR (default /tmp/emailnotify-pop3): users alice and bob
# (password "secret"), their maildirs in $POP3_DIR/mail/<user>.
set -eu
dir="${POP3_DIR:-/tmp/emailnotify-pop3}"
conf="$dir/dovecot.conf"
if [ "${1:-}" = "stop" ]; then
    [ -f "$conf" ] && doveadm -c "$conf" stop 2>/dev/null || true
    exit 0
fi
[ -f "$conf" ] && doveadm -c "$conf" stop 2>/dev/null || true
rm -rf "$dir"
mkdir -p "$dir/run" "$dir/state"
for u in alice bob; do
    mkdir -p "$dir/mail/$u/new" "$dir/mail/$u/cur" "$dir/mail/$u/tmp"
    echo "$u:{PLAIN}secret" >> "$dir/users"
done
chown -R nobody:nogroup "$dir/mail"
cat > "$conf" <<CONF
protocols = pop3
listen = 127.0.0.1
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain
mail_location = maildir:$dir/mail/%u
first_valid_uid = 0
mail_privileged_group =
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $dir/users
}
userdb {
  driver = static
  args = uid=nobody gid=nogroup home=$dir/mail/%u
}
service pop3-login {
  inet_listener pop3 {
    port = 11110
  }
}
CONF
dovecot -c "$conf"
for i in $(seq 1 50); do
    (exec 3<>/dev/tcp/127.0.0.1/11110) 2>/dev/null && exit 0
    sleep 0.2
done
echo "pop3.sh: dovecot did not start" >&2
cat "$dir/dovecot.log" >&2 || true
exit 1
