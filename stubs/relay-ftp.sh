#!/usr/bin/env bash
# Stand-in of the REF542plus relay's FTP server (the disturbance recorder's files): Debian's
# python3-pyftpdlib serves ROOT (a folder with COMTRADE/RE*.CFG|DAT and the relay's *.cid) on
# 127.0.0.1:PORT to one user, who may read, list and delete, as the relay would.
#   usage: stubs/relay-ftp.sh ROOT PORT USER PASSWORD
set -eu
exec /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$2" -d "$1" -u "$3" -P "$4" -w
