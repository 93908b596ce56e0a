// The controls of NetNetAllied.aspx: the other part of the page's partial class.
public partial class NetNetAllied
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl hdr, dvHeaderMenu, topNav, topNavCTCL, newFooter, CustAreaContactUs, social, CustArea6;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCSSFileName;
    protected global::System.Web.UI.HtmlControls.HtmlImage imgLogo;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor LBLogout;
    protected global::System.Web.UI.WebControls.Label lblContactUs;
}
