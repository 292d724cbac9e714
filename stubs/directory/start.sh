#!/bin/sh
# Starts the Active Directory stand-in of domain corp.local: slapd with its own small schema
# (corp.schema), root DSE (rootdse.ldif) and seed data (seed.ldif), listening on
# ldap://127.0.0.1:389/. Its data is made anew from the seed at each start, in $DIRECTORY_RUN
# (default /tmp/corp-directory). "start.sh stop" stops it.
set -e
here=$(cd "$(dirname "$0")" && pwd)
run=${DIRECTORY_RUN:-/tmp/corp-directory}
PATH=$PATH:/usr/sbin
if [ -f "$run/slapd.pid" ]; then
    kill "$(cat "$run/slapd.pid")" 2>/dev/null || true
    while [ -f "$run/slapd.pid" ] && kill -0 "$(cat "$run/slapd.pid")" 2>/dev/null; do sleep 0.2; done
fi
[ "$1" = stop ] && exit 0
rm -rf "$run"
mkdir -p "$run/data"
cat > "$run/slapd.conf" <<EOF
modulepath /usr/lib/ldap
moduleload back_mdb
include $here/corp.schema
pidfile $run/slapd.pid
rootDSE $here/rootdse.ldif
defaultsearchbase "DC=corp,DC=local"
database mdb
suffix "DC=corp,DC=local"
directory $run/data
maxsize 10485760
access to attrs=userPassword by anonymous auth by * none
access to * by dn.exact="CN=Administrator,CN=Users,DC=corp,DC=local" write by * read
EOF
slapadd -q -f "$run/slapd.conf" -l "$here/seed.ldif"
slapd -f "$run/slapd.conf" -h ldap://127.0.0.1:389/
for i in $(seq 50); do
    ldapsearch -x -H ldap://127.0.0.1:389/ -b "" -s base >/dev/null 2>&1 && exit 0
    sleep 0.2
done
echo "the directory stand-in did not start" >&2
exit 1
