/*
 * Loads site-wide settings and totals from the Jbsite_System table into one object. The handler
 * constructor reads six columns in one GetValues call. The Info column holds most settings as a
 * single comma-separated string, which is unpacked by position into sixteen properties, and the
 * other five columns are the counters. The parameterless constructor reads nothing, leaving
 * strings null, flags false and counts 0.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Jalronia.Common;
using IxraRen.DBUtility;

namespace IxraRen.DataObject
{
    /// <summary>
    /// 网站配置对象
    /// </summary>
    public class Site
    {
        #region 成员变量
        /// <summary>
        /// These fields have no initializers, so without the handler constructor every string stays
        /// null rather than empty.
        /// </summary>
        private string m_Name;
        private string m_Url;
        private string m_Dir;
        private bool m_IsOpen;
        private string m_CloseMessage;
        private int m_PageCount;
        private string m_KeyWords;
        private string m_Description;
        private bool m_IsTiming;
        private string m_OpenTime;
        private bool m_IsHtml;
        private bool m_AllowReg;
        private bool m_OnlyEmail;
        /// <summary>
        /// Exposed through the CheckUser property, not under this field's name.
        /// </summary>
        private bool m_CheckReg;
        private string m_StaticExt;
        private string m_Copyright;

        private int m_RegUser;
        private int m_ArticleNum;
        private int m_SoftNum;
        private int m_PhotoNum;
        private int m_CommentNum;
        #endregion

        #region 对象属性赋值及取值
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string Url
        {
            get { return m_Url; }
            set { m_Url = value; }
        }
        public string Dir
        {
            get { return m_Dir; }
            set { m_Dir = value; }
        }
        public bool IsOpen
        {
            get { return m_IsOpen; }
            set { m_IsOpen = value; }
        }
        public string CloseMessage
        {
            get { return m_CloseMessage; }
            set { m_CloseMessage = value; }
        }
        public string KeyWords
        {
            get { return m_KeyWords; }
            set { m_KeyWords = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public bool IsTiming
        {
            get { return m_IsTiming; }
            set { m_IsTiming = value; }
        }
        public string OpenTime
        {
            get { return m_OpenTime; }
            set { m_OpenTime = value; }
        }
        public bool IsHtml
        {
            get { return m_IsHtml; }
            set { m_IsHtml = value; }
        }
        public bool AllowReg
        {
            get { return m_AllowReg; }
            set { m_AllowReg = value; }
        }
        public bool OnlyEmail
        {
            get { return m_OnlyEmail; }
            set { m_OnlyEmail = value; }
        }
        public bool CheckUser
        {
            get { return m_CheckReg; }
            set { m_CheckReg = value; }
        }
        public int RegUser
        {
            get { return m_RegUser; }
            set { m_RegUser = value; }
        }
        public int PageCount
        {
            get { return m_PageCount; }
            set { m_PageCount = value; }
        }
        public string StaticExt
        {
            get { return m_StaticExt; }
            set { m_StaticExt = value; }
        }
        public string Copyright
        {
            get { return m_Copyright; }
            set { m_Copyright = value; }
        }
        public int ArticleNum
        {
            get { return m_ArticleNum; }
            set { m_ArticleNum = value; }
        }
        public int SoftNum
        {
            get { return m_SoftNum; }
            set { m_SoftNum = value; }
        }
        public int PhotoNum
        {
            get { return m_PhotoNum; }
            set { m_PhotoNum = value; }
        }
        public int CommentNum
        {
            get { return m_CommentNum; }
            set { m_CommentNum = value; }
        }
        #endregion

        #region 构造函数
        public Site()
        {
        }
        public Site(DbOperHandler doh)
        {
            doh.Reset();
            // The results are indexed in the order of the column list: _o[0] is Info, and _o[1] to
            // _o[5] are RegUser, ArticleNum, SoftNum, PhotoNum and CommentNum.
            object[] _o = doh.GetValues("Jbsite_System", "Info,RegUser,ArticleNum,SoftNum,PhotoNum,CommentNum");
            // Info must split into at least sixteen parts, or the indexing below throws
            // IndexOutOfRangeException. No setting may itself contain a comma, because Split would
            // shift every later position.
            string[] _t = _o[0].ToString().Split(',');
            this.Name = _t[0];
            // Flags are true only for the exact text "1". Values such as "0", "true" or an empty
            // part all give false.
            this.IsOpen = _t[1] == "1";
            this.CloseMessage = _t[2];
            this.IsTiming = _t[3] == "1";
            this.OpenTime = _t[4];
            this.AllowReg = _t[5] == "1";
            this.OnlyEmail = _t[6] == "1";
            this.CheckUser = _t[7] == "1";
            // PageCount falls back to 20 by argument, unlike the counters below, which fall back
            // to 0.
            this.PageCount = Validator.StrToInt(_t[8].ToString(), 20);
            this.Url = _t[9];
            this.KeyWords = _t[10];
            this.Description = _t[11];
            // IsHtml is the reverse of the other flags: it is true when position 12 is "0", so a
            // "1" there gives false.
            this.IsHtml = _t[12] == "0";
            this.Dir = _t[13];
            this.StaticExt = _t[14];
            this.Copyright = _t[15];

            // The counters come from their own columns, not from the Info string.
            this.RegUser = Validator.StrToInt(_o[1].ToString(), 0);
            this.ArticleNum = Validator.StrToInt(_o[2].ToString(), 0);
            this.SoftNum = Validator.StrToInt(_o[3].ToString(), 0);
            this.PhotoNum = Validator.StrToInt(_o[4].ToString(), 0);
            this.CommentNum = Validator.StrToInt(_o[5].ToString(), 0);
        }
        #endregion
    }
}
