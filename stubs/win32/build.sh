#!/bin/sh
# Builds the Windows-DLL stand-in (win32.c) into <repo>/out/win32/libixvevowin32.so and writes the dllmap
# files <Assembly>.dll.config beside it, with the library's absolute path filled in. Copy those beside the
# assemblies (projects/ixvevodae does so for ixvevodae.dll.config at build).
set -e
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
SRC="$ROOT/stubs/win32"
OUT="$ROOT/out/win32"
LIB="$OUT/libixvevowin32.so"
mkdir -p "$OUT"
gcc -shared -fPIC -O2 -Wall -o "$LIB.$$" "$SRC/win32.c"
mv -f "$LIB.$$" "$LIB"
for f in "$SRC"/*.dll.config; do
	sed "s|@LIB@|$LIB|g" "$f" >"$OUT/$(basename "$f").$$"
	mv -f "$OUT/$(basename "$f").$$" "$OUT/$(basename "$f")"
done
echo "built $LIB"
