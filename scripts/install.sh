#!/usr/bin/env bash
# Installs what the build, the tests and the web host need, skipping what is already there.
set -e
NEED=()
command -v mono >/dev/null || NEED+=(mono-complete)
command -v fastcgi-mono-server4 >/dev/null || NEED+=(mono-fastcgi-server4)
command -v nginx >/dev/null || NEED+=(nginx-light)
command -v mariadbd >/dev/null || NEED+=(mariadb-server)
command -v mariadb-admin >/dev/null || NEED+=(mariadb-client)
if [ ${#NEED[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${NEED[@]}"
fi
command -v dotnet >/dev/null || { echo "the .NET SDK (dotnet) is needed" >&2; exit 1; }
