/*
 * Serves the site home page. When the site uses static output, the request is redirected to the
 * index file with the static extension, and that file is first built from LoadPage_Default if it
 * is not on disk yet. Otherwise the dynamically built page is written directly.
 */
namespace IxraRen.Web.Plus
{
    using IxraRen.BasicFunction;
    using System;
    using System.IO;
    using System.Text;
    using System.Web.UI.WebControls;

    public class _default : Front
    {
        protected Label lblVesion;

        protected void Page_Unload(object sender, EventArgs e)
        {
            base.SavePageLog(2);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Server.ScriptTimeout = 30;
            if (site.IsHtml)
            {
                // The physical path and the URL both use "index" + StaticExt, so the file written
                // below is the one the redirect points to.
                string path = base.Request.PhysicalApplicationPath + @"\index" + site.StaticExt;
                string url = site.Dir + "index" + site.StaticExt;
                if (File.Exists(path))
                {
                    base.RedirectUrl(url);
                    base.Response.End();
                }
                else
                {
                    GetHtml html = new GetHtml(this.doh, "0");
                    html.IsHtml = true;
                    string str3 = html.LoadPage_Default();
                    // The file is overwritten (append false) as UTF-8 and ends with a comment
                    // stamping the publish time. The redirect runs only after the writer is
                    // closed.
                    StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8);
                    writer.Write(str3 + "\r\n\n\n\n\n<!--Published " + DateTime.Now.ToString() + "-->");
                    writer.Close();
                    base.RedirectUrl(url);
                    base.Response.End();
                }
            }
            else
            {
                GetHtml html2 = new GetHtml(this.doh, "0");
                html2.IsHtml = false;
                string str4 = html2.LoadPage_Default();
                base.Response.Write(str4);
            }
        }
    }
}
