<%@ Page Language="C#" AutoEventWireup="true" Inherits="NetNetAllied" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <%= strCSS %>
</head>
<body>
    <script type="text/javascript">
        var strUserId = '<%: strUserId %>', strGroupId = '<%: strGroupId %>', strMenuId = '<%: strMenuId %>', strSubMenuId = '<%: strSubMenuId %>';
        var strCipherDisc = '<%: strCipherDisc %>', strFromSL = '<%: strFromSL %>', strFromHTML5 = '<%: strFromHTML5 %>', strFromProduct = '<%: strFromProduct %>';
        var iUserNameChars = <%= iUserNameChars %>, bLoginThroughOdin = <%= bLoginThroughOdin ? "true" : "false" %>;
        var bTabletRequest = <%= bTabletRequest ? "true" : "false" %>, bMobileRequest = <%= bMobileRequest ? "true" : "false" %>;

        // Asks to confirm logging off, then closes the window ('Y') or signs out ('N').
        function showAlliedConfirmLogOffMsg(strClose)
        {
            if (confirm('Do you want to log off?'))
            {
                if (strClose == 'Y')
                {
                    window.close();
                }
                else
                {
                    window.location.href = 'stubs/SignIn.aspx?Logout=Y';
                }
            }
        }
    </script>
    <form id="form1" runat="server">
        <input type="hidden" id="hidCSSFileName" runat="server" />
        <div id="hdr" runat="server">
            <img id="imgLogo" runat="server" src="Images/blank.gif" alt="" />
            <span title="<%: strHoverName %>"><%: strDisplayName %></span>
            <span>Last login: <%: strLastLoginTime %></span>
            <a id="LBLogout" runat="server" href="#"></a>
            <div id="dvHeaderMenu" runat="server">
                <div id="topNav" runat="server">topNav</div>
                <div id="topNavCTCL" runat="server">topNavCTCL</div>
            </div>
        </div>
        <div id="newFooter" runat="server">
            <a href="#"><%: strMembership %></a> | <a href="#"><%: strTnC %></a> | <a href="#"><%: strDisclaimer %></a>
            <div id="CustAreaContactUs" runat="server"><asp:Label ID="lblContactUs" runat="server" /></div>
            <div id="social" runat="server">Facebook | LinkedIn</div>
            <div id="CustArea6" runat="server"></div>
        </div>
    </form>
</body>
</html>
