#!/usr/bin/env bash
# Runs the tests inside the X display and D-Bus session that the README's test command gives
# (xvfb-run -a dbus-run-session --), with xfsettingsd as the clipboard manager that keeps copied
# text after the program ends.
set -e
xfsettingsd --no-daemon --disable-wm-check >/dev/null 2>&1 &
trap "kill $!" EXIT
sleep 3
export MONO_IOMAP=all
dotnet test "$(dirname "$0")"
