#!/bin/bash
# Builds, then runs the program under Xvfb as a user would, dragging with xdotool.
cd "$(dirname "$0")/.." && dotnet build src -c Release -o out >/dev/null || exit 1
exe=$PWD/out/CaptchaSender_.exe t=$(mktemp -d) pass=0 fail=0
cd "$t"
export DISPLAY=:97 XDG_DATA_HOME=$t/xdg
Xvfb $DISPLAY -screen 0 640x480x24 2>/dev/null & trap "kill $!" EXIT
sleep 2
ok() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
drag() {
  timeout 20 xdotool search --sync --onlyvisible --maxdepth 1 --name '' >/dev/null; sleep 1
  xdotool mousemove $1 $2 sleep .3 mousedown 1 sleep .3 mousemove $3 $4 sleep .3 mouseup 1; sleep 1
}
size() { file "$1" | grep -q "PNG image data, $2,"; }
saved() { grep -qF "<value>$1</value>" "$cfg"; }
conf() { sed "s/>Square</>$1</;s/>png</>$2</" "$exe.config" > "$cfg"; timeout 30 mono "$exe"; }

timeout 60 mono "$exe" & pid=$!
drag 100 100 106 104
ok "a drag of 10 pixels or less reopens the dialog" '[ ! -e ".\Captcha1.png" ] && kill -0 $pid'
drag 230 140 130 90
wait $pid
cfg=$(find xdg -name user.config)
ok "Square saves the dragged area and records it" 'size ".\Captcha1.png" "100 x 50" && saved ".\Captcha1.png"'

conf All png
ok "All saves the whole screen under the next free number" 'size ".\Captcha2.png" "640 x 480" && saved ".\Captcha2.png"'

conf All jpg
ok "a kind other than png saves nothing and leaves ImageFullPath" '[ ! -e ".\Captcha3.png" ] && ! grep -q ImageFullPath "$cfg"'

conf Other png
ok "a mode that is neither captures nothing" "[ $? = 0 ] && [ ! -e '.\Captcha3.png' ]"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
