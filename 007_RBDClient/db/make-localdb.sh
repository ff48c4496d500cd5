#!/bin/sh
# Creates the client's local database from LOCALDB.sql (beside this script):
#   make-localdb.sh /path/to/LOCALDB.FDB
# It goes through the Firebird server (FB_HOST, default 127.0.0.1, port 3050), so the file belongs to the
# server's user (firebird): the folder that will hold it must be writable by that user.
# User and password: ISC_USER / ISC_PASSWORD, else the ones in /etc/firebird/3.0/SYSDBA.password.
set -e
[ $# -eq 1 ] || { echo "usage: $0 <path.FDB>" >&2; exit 2; }
here=$(cd "$(dirname "$0")" && pwd)
[ -d "$(dirname "$1")" ] || { echo "no folder $(dirname "$1")" >&2; exit 1; }
db=$(cd "$(dirname "$1")" && pwd)/$(basename "$1")
if [ -z "$ISC_PASSWORD" ] && [ -r /etc/firebird/3.0/SYSDBA.password ]; then
    . /etc/firebird/3.0/SYSDBA.password
fi
user=${ISC_USER:-SYSDBA}
[ -e "$db" ] && { echo "$db exists already" >&2; exit 1; }
isql-fb -q -b <<SQL
SET SQL DIALECT 3;
CREATE DATABASE '${FB_HOST:-127.0.0.1}/3050:$db' USER '$user' PASSWORD '$ISC_PASSWORD'
    PAGE_SIZE 8192 DEFAULT CHARACTER SET UTF8;
INPUT '$here/LOCALDB.sql';
SQL
echo "created $db"
