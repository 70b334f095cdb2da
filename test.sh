#!/usr/bin/env bash
# Builds the solution and runs every test assembly under tests/ with xunit's console runner on Mono,
# under Xvfb, with MONO_IOMAP=all and a fresh HOME. Prints "N passed, N failed" at the end.
set -u
cd "$(dirname "$0")"
dotnet build CalraLin.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
passed=0; failed=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
    home=$(mktemp -d)
    # a run that ends with no result line (libgdiplus has crashed Mono natively at times) is run once more
    for attempt in 1 2; do
        out=$(HOME="$home" XDG_CONFIG_HOME="$home/.config" MONO_IOMAP=all xvfb-run -a timeout -k 5 300 mono "$runner" "$dll" -parallel none -noshadow 2>&1)
        echo "$out"
        line=$(echo "$out" | grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" | tail -1)
        [ -n "$line" ] && break
        rm -rf "$home"; home=$(mktemp -d)
    done
    if [ -z "$line" ]; then failed=$((failed + 1)); echo "no result from $dll"; continue; fi
    total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
    errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
    bad=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
    skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
    passed=$((passed + total - bad - skipped)); failed=$((failed + bad + errors))
    rm -rf "$home"
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
