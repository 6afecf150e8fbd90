/*
 * Runs a site search. A posted keys value is turned into a redirect to a GET URL carrying ch, t, c
 * and the URL-encoded keys. A query with keys shorter than two characters goes to the advanced
 * search page. Otherwise LoadPlus_Search renders the results for channel ch, class c and type t,
 * six per page.
 */
namespace IxraRen.Web.Plus
{
    using Jalronia.Common;
    using IxraRen.BasicFunction;
    using System;
    using System.Web;
    using System.Web.UI.WebControls;

    public class _search : Front
    {
        protected Label lblVesion;

        protected void Page_Unload(object sender, EventArgs e)
        {
            base.SavePageLog(2);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            int num = Validator.StrToInt(base.q("ch"), 0);
            int num2 = Validator.StrToInt(base.q("c"), 0);
            int currentPage = Validator.StrToInt(base.q("page"), 1);
            string str;
            if (base.f("keys") != "")
            {
                HttpResponse response = base.Response;
                str = string.Concat(new object[] { "search.aspx?ch=", base.f("ch"), "&t=", base.f("t"), "&c=", base.f("c"), "&keys=", base.Server.UrlEncode(base.f("keys")) });
                response.Redirect(str);
                base.Response.End();
            }
            // An empty or one-character keys value is served heightsearch.aspx through
            // Server.Transfer, so the URL in the browser stays the same.
            if (base.q("keys").Length < 2)
            {
                base.Server.Transfer("heightsearch.aspx");
                base.Response.End();
            }
            GetHtml html = new GetHtml(this.doh, num.ToString());
            html.IsHtml = false;
            // Page defaults to 1, while ch and c default to 0 when missing or non-numeric.
            str = html.LoadPlus_Search(6, currentPage, num2, base.q("t"), base.q("keys"));
            base.Response.Write(str);
        }
    }
}
