<%-- Stand-in for the sign-in service, which lies outside this code. It checks no password: from
     its query string (UserId, UserName, GroupId; Products, a comma list of product ids, else the
     int 0; Odin=Y; Product; Interface) it puts the signed-in User in the session, and with
     Logout=Y it ends the session. --%>
<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="FT.TradingBL" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["Logout"] == "Y")
        {
            Session.Abandon();
            return;
        }
        User objUser = new User();
        objUser.UserId = Request.QueryString["UserId"];
        objUser.GroupId = Request.QueryString["GroupId"];
        objUser.UserName = Request.QueryString["UserName"];
        objUser.LoginThroughOdin = Request.QueryString["Odin"] == "Y";
        objUser.DateLastLogin = DateTime.Now;
        objUser.ProductsAllowed = 0;
        if (Request.QueryString["Products"] != null)
        {
            Dictionary<string, string> objProducts = new Dictionary<string, string>();
            foreach (string strId in Request.QueryString["Products"].Split(','))
            {
                objProducts[strId] = strId;
            }
            objUser.ProductsAllowed = objProducts;
        }
        Session[FT.SessionManager.LOGGEDIN_USER] = objUser;
        Session["Product"] = Request.QueryString["Product"];
        Session["Interface"] = Request.QueryString["Interface"];
    }
</script>
<!DOCTYPE html>
<html>
<body>
    <p><%= Request.QueryString["Logout"] == "Y" ? "Signed out." : "Signed in." %>
    <a href="../NetNetAllied.aspx">Open the allied products frame</a></p>
</body>
</html>
