#!/bin/sh
# Builds and starts the program with the feed server's and the web browser's stand-ins from stubs/.
cd "$(dirname "$0")"
dotnet build -v q stubs/FeedServer && dotnet build -v q CPPlusUI || exit 1
mono stubs/FeedServer/bin/Debug/net48/FeedServer.exe &
feed=$!
export BROWSER_LINKS="$PWD/stubs/browser/links"
for url in $(grep -o 'https\?://[^<]*' stubs/FeedServer/Feed.xml); do
	mkdir -p "$BROWSER_LINKS/${url%/*}"
	ln -sf "$PWD/stubs/browser/browser" "$BROWSER_LINKS/$url"
done
PATH="$BROWSER_LINKS:$PATH" mono CPPlusUI/bin/Debug/net48/CPPlusUI.exe
kill $feed
