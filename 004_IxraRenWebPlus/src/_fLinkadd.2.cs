/*
 * Renders the friend-link application page. The ch query value is parsed to an integer, with
 * non-numbers becoming 0, and handed to GetHtml as the channel. The markup from LoadPlus_FLinkAdd
 * is written with IsHtml off. The lblVesion field of this partial class is declared in
 * _flinkadd.cs.
 */
namespace IxraRen.Web.Plus
{
    using Jalronia.Common;
    using IxraRen.BasicFunction;
    using System;

    public partial class _flinkadd : Front
    {
        protected void Page_Unload(object sender, EventArgs e)
        {
            base.SavePageLog(2);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Server.ScriptTimeout = 8;
            string str = Validator.StrToInt(base.q("ch"), 0).ToString();
            if (!Validator.IsNumeric(str) || (str == "0"))
            {
                str = "0";
            }
            GetHtml html = new GetHtml(this.doh, str);
            html.IsHtml = false;
            string str2 = html.LoadPlus_FLinkAdd(str);
            base.Response.Write(str2);
        }
    }
}
