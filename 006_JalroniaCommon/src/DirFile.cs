/*
 * Reads a UTF-8 text file given relative to the site root, resolving the path with Server.MapPath
 * on the current request.
 */
using System.IO;
using System.Text;
using System.Web;

namespace Jalronia.Common
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public static class DirFile
    {
        /// <summary>
        /// 读取网站根目录下的文本文件
        /// </summary>
        public static string ReadFile(string path)
        {
            return File.ReadAllText(HttpContext.Current.Server.MapPath("~/" + path), Encoding.UTF8);
        }
    }
}
