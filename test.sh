#!/bin/bash
# Собирает обе программы с их тестами и запускает все тесты под Mono (на дисплее Xvfb, если своего нет).
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build -nologo -v q Telnorix/tests/Telnorix.Tests.csproj || exit 1
dotnet build -nologo -v q RRMapEditor/tests/RRMapEditor.Tests.csproj || exit 1

xvfb=()
[ -n "${DISPLAY:-}" ] || xvfb=(xvfb-run -a)
status=0
log=$(mktemp)
for t in Telnorix/tests/bin/Debug/net48/Telnorix.Tests.dll RRMapEditor/tests/bin/Debug/net48/RRMapEditor.Tests.dll; do
    # Раннер запускается из папки тестов: там же лежат Data и Images редактора
    timeout 900 "${xvfb[@]}" mono "$(dirname "$t")/xunit.console.exe" "$t" -noappdomain -parallel none 2>&1 | tee -a "$log"
    [ "${PIPESTATUS[0]}" -eq 0 ] || status=1
done
awk '/Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+/ { gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t += $(i+1); if ($i == "Errors:") e += $(i+1); if ($i == "Failed:") f += $(i+1); if ($i == "Skipped:") s += $(i+1) } }
     END { printf "%d passed, %d failed, %d skipped\n", t - f - e - s, f + e, s }' "$log"
rm -f "$log"
exit $status
