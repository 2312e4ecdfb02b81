#!/bin/bash
# Installs what the site needs (Debian packages) and builds it into web/bin.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mariadbd >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel mono-fastcgi-server4 nginx-light mariadb-server >/dev/null
fi
dotnet build Web.csproj -nologo -v q
