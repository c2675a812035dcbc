#!/usr/bin/env bash
# Builds Info and checks its line for a LAS file, a file that is not LAS and a missing path.
cd "$(dirname "$0")"
dotnet build -v q -o bin src/PointCloudProcessor.CLI.Info || exit 1
t=$(mktemp -d) p=0 f=0
# LAS 1.2, point format 3, 34-byte records, 1,000,000 points
printf 'LASF%20s\1\2%78s\3\42\0\100\102\17' >$t/a.las && truncate -s 375 $t/a.las
c() {
  if [ "$(bin/PointCloudProcessor.CLI.Info "$1")" = "$2" ]; then ((p++)); else ((f++)); echo "FAIL $1"; fi
}
c $t/a.las '{"Result":0,"Estimates":{"ProcessingTime":"00:00:01","SpaceOnTemp":68000000,"SpaceOnTarget":34000000,"Points":1000000,"PointAttributes":3}}'
c test.sh '{"Result":2}'
c $t/none '{"Result":1}'
echo "$p passed, $f failed"
((f == 0))
