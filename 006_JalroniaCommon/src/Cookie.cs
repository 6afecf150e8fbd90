/*
 * Reads request cookies and writes response cookies for the current HTTP context, URL-encoding
 * each value on write and decoding it on read so the text comes back as it was set.
 */
using System;
using System.Web;

namespace Jalronia.Common
{
    /// <summary>
    /// Cookie读写，值在写出时URL编码、读入时解码
    /// </summary>
    public static class Cookie
    {
        #region 读取
        public static string GetValue(string name)
        {
            HttpCookie _c = HttpContext.Current.Request.Cookies[name];
            return _c == null ? null : HttpUtility.UrlDecode(_c.Value);
        }
        public static string GetValue(string name, string key)
        {
            HttpCookie _c = HttpContext.Current.Request.Cookies[name];
            // This reads one subkey of a multi-value cookie and gives null when either the cookie
            // or the subkey is missing.
            if (_c == null || _c.Values[key] == null)
                return null;
            return HttpUtility.UrlDecode(_c.Values[key]);
        }
        #endregion

        #region 写入
        public static void SetObj(string name, string value)
        {
            // Without an Expires value, this is a session cookie that the browser drops when it
            // closes.
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(name, HttpUtility.UrlEncode(value)));
        }
        public static void SetObj(string name, int seconds, string value)
        {
            HttpCookie _c = new HttpCookie(name, HttpUtility.UrlEncode(value));
            // The expiry is counted from the server's local time, so 3600 means one hour after
            // this call.
            _c.Expires = DateTime.Now.AddSeconds(seconds);
            HttpContext.Current.Response.Cookies.Add(_c);
        }
        #endregion
    }
}
