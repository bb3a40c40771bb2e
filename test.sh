#!/usr/bin/env bash
# Builds Launcher Dumper, runs it in a new folder of three files and checks manifest.json against md5sum.
set -u
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -nologo -v q || exit 1
t=$(mktemp -d)
trap 'rm -rf "$t"' EXIT
cd "$t" && mkdir sub && echo one >a.txt && echo two >sub/b.txt && echo three >'c\d.txt'
dotnet "$root/src/bin/Debug/net10.0/Launcher_Dumper.dll"
for f in a.txt sub/b.txt; do
  if ! grep -qF "\"Cooking_Data/Managed/$f\":\"$(md5sum <"$f" | cut -d' ' -f1)\"" manifest.json; then
    echo "0 passed, 1 failed"
    exit 1
  fi
done
# Strict JSON: no comma after the last entry, and a backslash in a name is escaped.
if ! python3 -c 'import json; assert json.load(open("manifest.json"))["Cooking_Data/Managed/c\\d.txt"] == "'"$(md5sum <'c\d.txt' | cut -d' ' -f1)"'"'; then
  echo "0 passed, 1 failed"
  exit 1
fi
echo "1 passed, 0 failed"
