#!/usr/bin/env bash
# Stand-in for Active Directory: starts OpenLDAP slapd (Debian slapd, ldap-utils) on 127.0.0.1:389
# with the AD-like schema (ad.schema) and the demo domain example.local (seed.ldif), and maps the
# serverless name DC=example,DC=local to 127.0.0.1 in /etc/hosts. Idempotent: does nothing when the
# directory already answers. State lives in /var/lib/ixvevo-directory (IXVEVO_LDAP_DIR).
set -euo pipefail
SRC=$(cd "$(dirname "$0")" && pwd)
DIR=${IXVEVO_LDAP_DIR:-/var/lib/ixvevo-directory}

if ! command -v slapd >/dev/null || ! command -v ldapsearch >/dev/null; then
	export DEBIAN_FRONTEND=noninteractive
	apt-get install -y slapd ldap-utils >/dev/null
fi

# The program searches the serverless path LDAP://DC=example,DC=local: Mono takes that name as the host.
grep -q '[[:space:]]DC=example,DC=local\([[:space:]]\|$\)' /etc/hosts || echo '127.0.0.1	DC=example,DC=local' >> /etc/hosts

answers() { ldapsearch -x -LLL -H ldap://127.0.0.1:389/ -b dc=example,dc=local -s base dn >/dev/null 2>&1; }
if answers; then
	exit 0
fi

# Debian's own slapd service (started by the package install) would hold port 389.
if [ -f /var/run/slapd/slapd.pid ] && kill -0 "$(cat /var/run/slapd/slapd.pid)" 2>/dev/null; then
	service slapd stop >/dev/null 2>&1 || true
fi
rm -rf "$DIR"
mkdir -p "$DIR/db"
sed -e "s|@DIR@|$DIR|g" -e "s|@SRC@|$SRC|g" "$SRC/slapd.conf" > "$DIR/slapd.conf"
slapadd -q -f "$DIR/slapd.conf" -l "$SRC/seed.ldif"
slapd -f "$DIR/slapd.conf" -h ldap://127.0.0.1:389/ -u root -g root

for i in $(seq 1 50); do
	answers && exit 0
	sleep 0.2
done
echo "directory: slapd did not answer on 127.0.0.1:389" >&2
exit 1
