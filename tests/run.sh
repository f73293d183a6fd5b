#!/bin/bash
# Starts the site, loads the tests' own rows, waits until the site answers and runs the tests.
set -e
cd "$(dirname "$0")/.."
bash start.sh
PGPASSWORD=webadmin psql -h 127.0.0.1 -U webadmin -q -f tests/rows.sql
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/SignIn.aspx && break; sleep 2; done
dotnet test tests
