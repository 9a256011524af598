#!/usr/bin/env bash
# Stand-in of the REF542plus relay's FTP server (the disturbance recorder's files, the CID/ECM files and the
# Ethernet firmware): Debian's python3-pyftpdlib serves ROOT (a folder with COMTRADE/RE*.CFG|DAT and the
# relay's *.cid) on ADDRESS:PORT (ADDRESS 127.0.0.1 unless given, e.g. 127.0.0.2 for a second relay) to one
# user, who may read, list, write and delete, as the relay would.
#   usage: stubs/relay-ftp.sh ROOT PORT USER PASSWORD [ADDRESS]
set -eu
exec /usr/bin/python3 -m pyftpdlib -i "${5:-127.0.0.1}" -p "$2" -d "$1" -u "$3" -P "$4" -w
