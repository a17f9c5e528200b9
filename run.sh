#!/bin/bash
# ./run.sh test    builds both programs and the stand-ins, then runs the tests under Xvfb
# ./run.sh server  starts the server under Mono with the sample media library
# ./run.sh client  starts the client under Mono, pointed at the server on 127.0.0.1
set -e
cd "$(dirname "$0")"
ROOT=$PWD
NUGET=${NUGET_PACKAGES:-$HOME/.nuget/packages}
SERVER_DIR="$ROOT/BelteVia/bin/Debug/net48"
CLIENT_DIR="$ROOT/ZenviNex/bin/Debug/net48"
STATE=${BRANONOR_STATE:-$HOME/.branonor}
# Discovery stays on this machine: the group is 127.0.0.1, on a port above 1024.
export BRANONOR_DISCOVERY_GROUP=${BRANONOR_DISCOVERY_GROUP:-127.0.0.1}
export BRANONOR_DISCOVERY_PORT=${BRANONOR_DISCOVERY_PORT:-45670}
export MONO_IOMAP=all

build() {
    gcc -Wall -shared -fPIC -o stubs/win32/libwin32stub.so stubs/win32/win32.c
    dotnet build tests/Tests.csproj -nologo -v q
}

# Runs a program on the display there is, or on a new Xvfb screen.
display() {
    if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a -s "-screen 0 1024x768x24" "$@"; fi
}

case "${1:-test}" in
test)
    build
    TESTHOME=$(mktemp -d)
    # The tests keep their registry (Mono's, under $HOME) apart from the user's.
    HOME=$TESTHOME display mono "$NUGET/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow
    rm -rf "$TESTHOME"
    ;;
server)
    [ -f "$SERVER_DIR/Branonor Pocket Remote Server.exe" ] || build
    mkdir -p "$STATE"
    # The installer's value: the folder where the server writes metadata.txt.
    csharp -e 'var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Branonor Pocket Remote Server"); if (k.GetValue("Path") == null) k.SetValue("Path", "'"$STATE"'"); k.Close();'
    export WMP_LIBRARY_FILE=${WMP_LIBRARY_FILE:-$ROOT/stubs/MediaPlayer/library.txt}
    export WIN32_STUB_LOG=${WIN32_STUB_LOG:-$STATE/win32.log}
    echo "Media Center's keys and power actions go to $WIN32_STUB_LOG"
    cd "$SERVER_DIR" && display mono "Branonor Pocket Remote Server.exe"
    ;;
client)
    [ -f "$CLIENT_DIR/ZenviNex.exe" ] || build
    # The installer's values: the registration screen first, with the trial not yet started.
    csharp -e 'var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\BranonorMedia"); if (k.GetValue("EntryForm") == null) k.SetValue("EntryForm", "0"); if (k.GetValue("EntryPoint") == null) k.SetValue("EntryPoint", "First1"); k.Close();'
    # The client's own default names another machine: it is pointed at this one.
    [ -f "$CLIENT_DIR/AppSetting.xml" ] || echo "<configuration><serverSetting Room='Drawing Room'><ServerIP>127.0.0.1</ServerIP><Port>${BRANONOR_SERVER_PORT:-9999}</Port></serverSetting></configuration>" > "$CLIENT_DIR/AppSetting.xml"
    export WIN32_STUB_LOG=${WIN32_STUB_LOG:-$STATE/win32-client.log}
    mkdir -p "$STATE"
    cd "$CLIENT_DIR" && display mono ZenviNex.exe
    ;;
*)
    echo "usage: $0 [test|server|client]" >&2
    exit 2
    ;;
esac
