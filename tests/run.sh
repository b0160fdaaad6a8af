#!/bin/bash
# Installs what is missing, starts MariaDB, creates the election database (schema and sample election) and
# its user, builds the program and the feed stand-in, and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")/.."
packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth mariadb-server fonts-dejavu-core"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS election;
  CREATE USER IF NOT EXISTS 'election'@'localhost' IDENTIFIED BY 'election';
  GRANT ALL ON election.* TO 'election'@'localhost';
  GRANT ALL ON election_test.* TO 'election'@'localhost';"
if ! mariadb election -e "SELECT 1 FROM elc_event" >/dev/null 2>&1; then
  cat db/schema.sql stubs/sample.sql | mariadb election
fi
dotnet build stubs/FeedServer/FeedServer.csproj
dotnet build tests/ElectionParser.Tests.csproj
nuget_root=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
xvfb-run -a mono "$nuget_root/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/ElectionParser.Tests.dll -parallel none
