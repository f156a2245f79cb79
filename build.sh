#!/usr/bin/env bash
# Builds every project of TelriNia.sln (the WPF loader too) with the stand-in USB host library,
# then runs the tests under Mono, on a virtual X display, in a home and temp folder of their own.
set -euo pipefail
cd "$(dirname "$0")"

gcc -shared -fPIC -Wall -o stubs/libusbhost.so stubs/usbhost.c
dotnet build TelriNia.sln

out=tests/Singletons.Tests/bin/Debug/net48
rm -rf "$out/home" "$out/tmp"
mkdir -p "$out/home" "$out/tmp"
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
HOME="$PWD/$out/home" TMPDIR="$PWD/$out/tmp" xvfb-run -a mono \
    "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$out/Singletons.Tests.dll" -noshadow
