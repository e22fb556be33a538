#!/bin/sh
# Builds the xsp4 host fix into <repo>/out/xsp: the TLS-type shim (Mono.Security.Protocol.Tls.Shim.dll)
# and a copy of Debian's xsp4.exe whose references to the five removed types point at it.
set -e
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
OUT="$ROOT/out/xsp"
SRC="$ROOT/stubs/xsp"
XSP=/usr/lib/mono/4.5/xsp4.exe
sudo -n true 2>/dev/null && S=sudo || S=
[ -f "$XSP" ] || $S apt-get install -y mono-xsp4 >/dev/null
ls /usr/lib/mono/gac/Mono.Cecil/*/Mono.Cecil.dll >/dev/null 2>&1 || $S apt-get install -y libmono-cecil-private-cil >/dev/null
CECIL=$(ls -d /usr/lib/mono/gac/Mono.Cecil/0.11*/Mono.Cecil.dll 2>/dev/null | head -1)
[ -n "$CECIL" ] || CECIL=$(ls /usr/lib/mono/gac/Mono.Cecil/*/Mono.Cecil.dll | tail -1)
mkdir -p "$OUT"
mcs -nologo -target:library -out:"$OUT/Mono.Security.Protocol.Tls.Shim.dll" "$SRC/MonoSecurityTlsShim.cs"
mcs -nologo -r:"$CECIL" -out:"$OUT/Retarget.exe" "$SRC/Retarget.cs"
MONO_PATH=$(dirname "$CECIL") mono "$OUT/Retarget.exe" "$XSP" "$OUT/xsp4.exe" "$OUT/Mono.Security.Protocol.Tls.Shim.dll"
echo "xsp4 built in $OUT"
