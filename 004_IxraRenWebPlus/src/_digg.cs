/*
 * Serves a paged digg listing for one channel. It reads page and ChannelId from the query string,
 * falls back to page 1 when page is non-numeric or zero, and stops with a message when the channel
 * is zero. Otherwise it writes the markup from GetHtml.LoadPlus_Digg with 10 items per page.
 */
namespace IxraRen.Web.Plus
{
    using Jalronia.Common;
    using IxraRen.BasicFunction;
    using System;
    using System.Web.UI.WebControls;

    public class _digg : Front
    {
        protected Label lblVesion;

        protected void Page_Unload(object sender, EventArgs e)
        {
            base.SavePageLog(2);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Server.ScriptTimeout = 8;
            string str = base.q("page");
            if (!Validator.IsNumeric(str) || (str == "0"))
            {
                str = "1";
            }
            // StrToInt with default 0 turns any non-number into 0, so for the channel only the
            // zero test can fire.
            string str2 = Validator.StrToInt(base.q("ChannelId"), 0).ToString();
            if (!Validator.IsNumeric(str2) || (str2 == "0"))
            {
                this.FinalMessage("请不要修改地址栏参数!", site.Dir, 0);
                base.Response.End();
            }
            GetHtml html = new GetHtml(this.doh, str2);
            html.IsHtml = false;
            string str3 = html.LoadPlus_Digg(10, Convert.ToInt32(str));
            base.Response.Write(str3);
        }
    }
}
