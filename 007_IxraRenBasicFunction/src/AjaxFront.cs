/*
 * Adds to the front page base a builder that writes the HTML of a voting form.
 */
using System.Text;

namespace IxraRen.BasicFunction
{
    /// <summary>
    /// AJAX页面基类
    /// </summary>
    public class AjaxFront : Front
    {
        /// <summary>
        /// 投票表单：type为0单选，1多选；提交到oajax.aspx?oper=addVote
        /// </summary>
        protected string CreateVote(int id, string title, string voteText, string voteNum, int type)
        {
            // Options are split on '|', and each input's value is its index, so "A|B|C" gives the
            // values 0, 1 and 2.
            string[] items = voteText.Split('|');
            StringBuilder sb = new StringBuilder();
            // The form id and the input names both carry the vote id, which keeps several vote
            // forms on one page apart. Returning false from addVote cancels the browser's own
            // submit.
            sb.Append("<form id=\"vote" + id + "\" action=\"" + site.Dir + "plus/oajax.aspx\" onsubmit=\"return addVote(" + id + ")\"><div class=\"votetitle\">" + title + "</div><ul>");
            for (int i = 0; i < items.Length; i++)
                sb.Append("<li><input type=\"" + (type == 0 ? "radio" : "checkbox") + "\" name=\"vote" + id + "\" value=\"" + i + "\" />" + items[i] + "</li>");
            sb.Append("</ul><input type=\"submit\" value=\"投票\" /> <a href=\"" + site.Dir + "plus/vote.aspx?id=" + id + "\" target=\"_blank\">查看结果</a></form>");
            return sb.ToString();
        }
    }
}
