#!/bin/bash
# Starts the site on tests/jobs.sql as start.sh does, runs the tests against it, then stops it.
set -e
cd "$(dirname "$0")"
bash start.sh tests/jobs.sql
trap 'bash start.sh stop' EXIT
export SITE_URL=http://$(sed -n 's/.*listen \([0-9.:]*\);.*/\1/p' conf/nginx.conf)
dotnet restore tests --source /opt/nuget/packages
dotnet test tests --no-restore
