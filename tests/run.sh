#!/usr/bin/env bash
# Builds the program and runs every test: starts the POP3 server (tests/pop3.sh), puts the
# browser stand-in on PATH, and runs the xunit tests under Mono in a virtual X display.
set -eu
cd "$(dirname "$0")/.."
export POP3_DIR="${POP3_DIR:-/tmp/emailnotify-pop3}"
export IEXPLORE_LOG="${IEXPLORE_LOG:-/tmp/emailnotify-iexplore.log}"
export PATH="$PWD/stubs:$PATH"
export MONO_IOMAP=all
bash tests/pop3.sh
trap 'bash tests/pop3.sh stop' EXIT
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/EmailNotify.Tests "$@"
