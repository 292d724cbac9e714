#!/bin/sh
# Stand-in for this machine's membership of domain corp.local: runs the given command as
# workstation ws01.corp.local, with its own host name and the hosts file beside this script, which
# puts the domain, its Exchange server SRV1 and its computers PC01 and PC02 on 127.0.0.1. The
# machine's own host name and hosts file stay as they are.
hosts=$(cd "$(dirname "$0")" && pwd)/hosts
exec unshare --uts --mount sh -c 'mount --bind "$0" /etc/hosts && hostname ws01.corp.local && exec "$@"' "$hosts" "$@"
