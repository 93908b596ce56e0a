#!/usr/bin/env bash
# Builds, starts the site and a copy of it with its switches OFF on spare ports, checks each job
# through the sign-in stand-in, stops what it started and ends with "N passed, N failed".
cd "$(dirname "$0")/.."
T=$(mktemp -d)
pass=0
fail=0
free() { ! (: > /dev/tcp/127.0.0.1/$1) 2>/dev/null; }
P=20000
until free $P && free $((P + 1)) && free $((P + 1000)) && free $((P + 1001)); do P=$((P + 2)); done
start()
{
    setsid ./serve.sh $1 $2 > $T/serve$1.log 2>&1 &
    pids="$pids $!"
    for i in $(seq 180); do curl -sf "http://127.0.0.1:$1/Message.aspx" > /dev/null && return; sleep 1; done
    cat $T/serve$1.log
    exit 1
}
trap 'for p in $pids; do kill -- -$p; done; rm -rf $T' EXIT
signin() { curl -s -c $T/jar -b $T/jar "http://127.0.0.1:$1/stubs/SignIn.aspx?UserId=U1&GroupId=G1&UserName=Abcdefghijklmnopqrst&$2" > /dev/null; }
page() { curl -s -c $T/jar -b $T/jar "${@:3}" "http://127.0.0.1:$1/NetNetAllied.aspx?$2" > $T/out; }
has() { grep -q -- "$1" $T/out; }
ok()
{
    if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi
}
start $P src
cp -r src $T/off
sed -i 's/value="ON"/value="OFF"/' $T/off/Web.config
start $((P + 1)) $T/off
OFF=$((P + 1))

# The frame for a signed-in user, its footer by culture and its Logout button.
signin $P "Product=IWIN"
page $P ""
ok "frame" 'has "Net.Net Allied Products" && has "Styles/NetNet.css" && has "title=\"Abcdefghijklmnopqrst\">Abcdefghijklmno<" && has "Last login: [A-Z][a-z]* [0-9][0-9] 20" && has ">Membership<" && has ">Terms and Conditions<" && has ">Disclaimer<" && has ">Contact Us<" && has "id=\"social\"" && has "strUserId = .U1."'
ok "IWIN navigation" 'has "id=\"topNav\"" && ! has "id=\"topNavCTCL\"" && has "width:300px"'
ok "Logout button" 'has "showAlliedConfirmLogOffMsg(&#39;N&#39;);\">Logout<"'
ok "footer by culture" 'has "All rights reserved" && page $P "" -H "Accept-Language: hi-IN" && has "सर्वाधिकार सुरक्षित" && has ">लॉग आउट<" && page $P "" && has "All rights reserved"'

# Navigation, header and layout by product and request.
signin $P "Product=TWS"
page $P ""
ok "TWS navigation, no button" 'has "id=\"topNavCTCL\"" && ! has "id=\"topNav\"" && has "width:450px" && ! has "id=\"LBLogout\""'
signin $P "Product=ADMIN"
page $P ""
ok "ADMIN has no button" '! has "id=\"LBLogout\""'
signin $P "Product=IWIN"
page $P "FromSL=1"
ok "FromSL hides footer and menu" 'has "id=\"newFooter\" style=\"display:none;\"" && has "id=\"dvHeaderMenu\" style=\"display:none;"'
page $P "" -A "Mozilla/5.0 (iPad; CPU OS 17_0 like Mac OS X) AppleWebKit/605.1.15 Mobile/15E148"
ok "tablet hides the menu only" 'has "id=\"newFooter\">" && has "id=\"dvHeaderMenu\" style=\"display:none;" && has "bTabletRequest = true"'
signin $P "Product=WMS"
page $P ""
ok "WMS style sheet" 'has "value=\"Styles/stylesapi.css\""'

# Close for Odin while trading is active and for SSO; signing out.
signin $P "Odin=Y"
page $P ""
ok "Odin gets Close" 'has "showAlliedConfirmLogOffMsg(&#39;Y&#39;);\">Close<"'
signin $P "Product=SSO"
page $P ""
ok "SSO gets Close" 'has "showAlliedConfirmLogOffMsg(&#39;Y&#39;);\">Close<"'
curl -s -c $T/jar -b $T/jar "http://127.0.0.1:$P/stubs/SignIn.aspx?Logout=Y" > /dev/null
page $P ""
ok "signed out" '! has "Abcdefghijklmno"'

# DIET access by MenuId and ProductsAllowed.
signin $P "Product=DIET&Products=2"
page $P "MenuId=201"
ok "DIET without product 3" 'has "DIET is not enabled for this login"'
signin $P "Product=DIET&Products=3"
page $P "MenuId=201"
ok "DIET with product 3" 'has "id=\"topNav\"" && has "id=\"dvHeaderMenu\" style=\"display:none;" && ! has "id=\"LBLogout\""'
page $P "MenuId=101"
ok "DIET MwT without product 2" 'has "DIET MwT is not enabled for this login"'
signin $P "Product=DIET"
page $P "MenuId=201"
ok "DIET with int products" 'has "id=\"topNav\"" && ! has "not enabled"'

# The site with its switches OFF.
signin $OFF "Product=IWIN"
page $OFF ""
ok "switches OFF: IWIN" '! has "id=\"hdr\"" && has "id=\"CustAreaContactUs\" style=\"display:none;\"" && ! has "id=\"social\""'
signin $OFF "Product=TWS"
page $OFF ""
ok "switches OFF: TWS logo" 'has "id=\"hdr\"" && ! has "id=\"imgLogo\""'
signin $OFF "Product=IWIN&Interface=CNT"
page $OFF ""
ok "switches OFF: Interface CNT" '! has "id=\"imgLogo\"" && has "id=\"topNav\""'
signin $OFF "Odin=Y"
page $OFF ""
ok "trading off gets Logout" 'has "showAlliedConfirmLogOffMsg(&#39;N&#39;);\">Logout<"'

# A failure in Page_Load is logged once and the page still renders.
LOG=src/App_Data/ErrorLog.txt
n=$(cat $LOG 2>/dev/null | grep -c "NetNetAllied.aspx Page_Load")
code=$(curl -s -o $T/out -w "%{http_code}" "http://127.0.0.1:$P/NetNetAllied.aspx")
ok "nobody signed in" '[ $code = 200 ] && has "id=\"newFooter\"" && [ $(grep -c "NetNetAllied.aspx Page_Load" $LOG) = $((n + 1)) ]'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
