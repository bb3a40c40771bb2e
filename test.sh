#!/usr/bin/env bash
# Builds Launcher Dumper, runs it in a new folder of two files and checks manifest.json against md5sum.
set -u
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -nologo -v q || exit 1
t=$(mktemp -d)
trap 'rm -rf "$t"' EXIT
cd "$t" && mkdir sub && echo one >a.txt && echo two >sub/b.txt
dotnet "$root/src/bin/Debug/net10.0/Launcher_Dumper.dll"
for f in a.txt sub/b.txt; do
  if ! grep -qF "\"Cooking_Data/Managed/$f\":\"$(md5sum <"$f" | cut -d' ' -f1)\"" manifest.json; then
    echo "0 passed, 1 failed"
    exit 1
  fi
done
echo "1 passed, 0 failed"
