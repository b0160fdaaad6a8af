#!/bin/bash
# Starts the stand-in results feed on 127.0.0.1:9000 (login reader, password secret) with the sample
# reports, then the program on $DISPLAY. Needs the build and database of tests/run.sh.
cd "$(dirname "$0")"
service mariadb start >/dev/null
mono stubs/FeedServer/bin/Debug/net48/FeedServer.exe 9000 reader secret stubs/sample-reports.txt > feed.log &
feed=$!
mono src/bin/Debug/net48/ElectionParser.exe
kill $feed
