/*
 * Redirects a visitor to one download address of a software record. The record id comes from the
 * query string. The record's downUrl field holds several entries separated by carriage returns,
 * each either a bare address or label|||address. Before redirecting, ViewNum is raised twice
 * through doh.Count, once plain and once with the Order_View argument.
 */
namespace IxraRen.Web.Plus
{
    using Jalronia.Common;
    using IxraRen.BasicFunction;
    using System;
    using System.Web.UI.WebControls;

    public class _down : Front
    {
        protected Label lblVesion;

        protected void Page_Unload(object sender, EventArgs e)
        {
            base.SavePageLog(2);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Server.ScriptTimeout = 5;
            string str = base.q("id");
            if (!Validator.IsNumeric(str) || (str == "0"))
            {
                this.FinalMessage("请不要修改地址栏参数!", site.Dir, 0);
                base.Response.End();
            }
            Validator.StrToInt(base.q("no"), 0);
            // Each doh step starts with Reset and sets its id condition again, so no condition
            // carries over from the previous call.
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + str;
            string str2 = this.doh.GetValue("Jbsite_Soft", "downUrl").ToString();
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + str;
            this.doh.Count("Jbsite_Soft", "ViewNum");
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + str;
            this.doh.Count("Jbsite_Soft", "ViewNum", "Order_View");
            string[] strArray = str2.Split(new string[] { "\r" }, StringSplitOptions.None);
            int num = Validator.StrToInt(base.q("NO"), 0);
            // Guards the array index. With downUrl "a\rb" there are two entries, so NO must be 0
            // or 1; a non-number becomes 0, and anything out of range ends the request with a
            // message.
            if ((num < 0) || (num >= strArray.Length))
            {
                this.FinalMessage("请不要修改地址栏参数!", site.Dir, 0);
                base.Response.End();
            }
            string str3 = strArray[num];
            // Keeps only the part after the first |||, so "Mirror|||files/f.zip" becomes
            // "files/f.zip". The > 0 test leaves an entry that begins with ||| unchanged.
            if (str3.IndexOf("|||") > 0)
            {
                str3 = str3.Substring(str3.IndexOf("|||") + 3, (str3.Length - str3.IndexOf("|||")) - 3);
            }
            base.Response.Redirect(str3);
        }
    }
}
