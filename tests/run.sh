#!/usr/bin/env bash
# Builds deletechanneljoin and runs it as a user would, in a fresh folder, on a realm file written here.
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/deletechanneljoin.csproj" -nologo -v q || exit 1
app=$root/bin/Debug/net10.0/deletechanneljoin
cd "$(mktemp -d)" || exit 1
pass=0 fail=0
check() {
	if [ "$2" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; echo "$out"; fi
}
run() {
	out=$("$app" "$@" 2>&1); code=$?
}
realm() {
	printf "$1" | cmp -s - nsp___localhost_9000.realm
}

printf '/orders /archive /audit\n/archive\n/audit\n' > nsp___localhost_9000.realm
run nsp://localhost:9000 /orders /archive
[ $code = 0 ] && realm '/orders /audit\n/archive\n/audit\n'; check "the join is deleted" $?

run nsp://localhost:9000,nsp://backup:9000 /orders /archive
[ $code = 0 ] && realm '/orders /audit\n/archive\n/audit\n'; check "no such join: the first RNAME's file stays" $?

run nsp://localhost:9000 /orders /missing
[ $code = 1 ] && [[ $out == *"could not be found"* ]] && realm '/orders /audit\n/archive\n/audit\n'
check "a channel that the realm lacks" $?

run nsp://elsewhere:9000 /orders /audit
[ $code = 1 ] && [[ $out == *"not physically connected"* ]]; check "a realm that isn't there" $?

run nsp://localhost:9000 /orders
[ $code = 1 ] && [[ $out == Usage* ]]; check "fewer than three arguments" $?

echo "$pass passed, $fail failed"
[ $fail = 0 ]
