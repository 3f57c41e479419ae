#!/usr/bin/env bash
# Starts (or stops) the project's own dovecot, serving POP3 and IMAP on 127.0.0.1 only, with its
# config, passwd-file and mail folder under .run/dovecot (plain-text login, no TLS: loopback only).
# Settings: MAIL_POP3_PORT (default 10110), MAIL_IMAP_PORT (default 10143), MAIL_USER/MAIL_PASSWORD
# (default staff/staff), the one mailbox account the mail tests use. Runs as root.
# Usage: scripts/dovecot.sh start|stop
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
DIR="$ROOT/.run/dovecot"
CONF="$DIR/dovecot.conf"
POP3_PORT="${MAIL_POP3_PORT:-10110}"
IMAP_PORT="${MAIL_IMAP_PORT:-10143}"
case "${1:-start}" in
start)
	if [ ! -x /usr/lib/dovecot/pop3 ] || [ ! -x /usr/lib/dovecot/imap ]; then
		apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y dovecot-imapd dovecot-pop3d
	fi
	if [ -f "$DIR/base/master.pid" ] && kill -0 "$(cat "$DIR/base/master.pid")" 2>/dev/null; then exit 0; fi
	mkdir -p "$DIR/base" "$DIR/state" "$DIR/mail"
	chown nobody:nogroup "$DIR/mail"
	printf '%s:{PLAIN}%s::::::\n' "${MAIL_USER:-staff}" "${MAIL_PASSWORD:-staff}" > "$DIR/users"
	cat > "$CONF" <<CONF
base_dir = $DIR/base
state_dir = $DIR/state
instance_name = zalrador-dovecot
log_path = $DIR/dovecot.log
protocols = imap pop3
listen = 127.0.0.1
ssl = no
auth_failure_delay = 0
disable_plaintext_auth = no
auth_mechanisms = plain login
mail_location = maildir:$DIR/mail/%u
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = passwd-file
  args = scheme=PLAIN $DIR/users
}
userdb {
  driver = static
  args = uid=nobody gid=nogroup home=$DIR/mail/%u
}
service imap-login {
  inet_listener imap {
    port = $IMAP_PORT
  }
  inet_listener imaps {
    port = 0
  }
}
service pop3-login {
  inet_listener pop3 {
    port = $POP3_PORT
  }
  inet_listener pop3s {
    port = 0
  }
}
CONF
	dovecot -c "$CONF"
	for i in $(seq 1 30); do
		(exec 3<>/dev/tcp/127.0.0.1/"$POP3_PORT") 2>/dev/null && (exec 3<>/dev/tcp/127.0.0.1/"$IMAP_PORT") 2>/dev/null && exit 0
		sleep 1
	done
	echo "dovecot did not start, see $DIR/dovecot.log" >&2
	exit 1
	;;
stop)
	if [ -f "$CONF" ]; then dovecot -c "$CONF" stop 2>/dev/null || true; fi
	;;
esac
