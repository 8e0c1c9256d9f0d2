#!/usr/bin/env bash
# Builds the whole suite (native stand-ins with gcc, then every project of Suite.sln into bin/)
# and runs all tests under Mono and Xvfb. `./build.sh --no-test` only builds.
set -eo pipefail
cd "$(dirname "$0")"
mkdir -p bin
for d in stubs/native/*/; do
  [ -d "$d" ] || continue
  n=$(basename "$d")
  gcc -shared -fPIC -O1 -o "bin/lib$n.so" "$d"*.c $(cat "$d/LIBS" 2>/dev/null || true)
done
dotnet build Suite.sln -nologo -v q -clp:ErrorsOnly
[ "$1" = "--no-test" ] && exit 0
runner=$(find "$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')xunit.runner.console/2.9.3" -path '*net48*' -name xunit.console.exe | head -1)
export MONO_IOMAP=all
# the tests keep settings, registry and files under a home of their own, made anew each run
rm -rf bin/testhome && mkdir -p bin/testhome
export HOME="$PWD/bin/testhome"; unset XDG_DATA_HOME XDG_CONFIG_HOME
set +e
timeout 2400 xvfb-run -a mono "$runner" bin/Tests.dll -noshadow -noappdomain -parallel none "$@" | tee bin/tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' bin/tests.log | tail -1)
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
t=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary"); e=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
f=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary"); s=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((t - f - s)) passed, $((f + e)) failed, $s skipped"
[ "$rc" -eq 0 ] && [ "$f" -eq 0 ] && [ "$e" -eq 0 ]
