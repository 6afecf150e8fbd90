/*
 * Shows one notice. A non-empty id query value is passed unchanged to GetHtml.LoadPlus_Placard
 * with channel "0", and the markup is written directly. An empty id ends the request with a
 * parameter-error message.
 */
namespace IxraRen.Web.Plus
{
    using IxraRen.BasicFunction;
    using System;
    using System.Web.UI.WebControls;

    public class _placard : Front
    {
        protected Label lblVesion;

        protected void Page_Unload(object sender, EventArgs e)
        {
            base.SavePageLog(2);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Server.ScriptTimeout = 8;
            if (base.q("id") != "")
            {
                GetHtml html = new GetHtml(this.doh, "0");
                html.IsHtml = false;
                string str = html.LoadPlus_Placard(base.q("id"));
                base.Response.Write(str);
            }
            else
            {
                this.FinalMessage("参数错误!", site.Dir, 0);
                base.Response.End();
            }
        }
    }
}
