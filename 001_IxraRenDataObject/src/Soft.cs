/*
 * Maps one row of the Jbsite_Soft table to an object and writes it back through a DbOperHandler
 * that the caller supplies. GetAll loads a row by id. Add and Update send the column list built by
 * AddField, and Del removes a row by id. Add and Del pair Count and Substract calls on the owning
 * channel's TopicNum and on the SoftNum column of Jbsite_System, so an insert and a delete act on
 * the same two totals. Each method starts with doh.Reset, and inside a method the handler carries
 * its condition and fields from one call to the next.
 */
using System;
using System.Data;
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
    /// 软件对象
    /// </summary>
    public class Soft
    {
        #region 成员变量定义
        /// <summary>
        /// Id is a string defaulting to "0". Update passes it to Validator.StrToInt with fallback 0
        /// to build its condition.
        /// </summary>
        private string m_Id = "0";
        private int m_ChannelId;
        private int m_ClassId;
        private string m_Title = string.Empty;
        private string m_TColor = string.Empty;
        /// <summary>
        /// Set when the object is constructed, so an entry added without an explicit AddDate
        /// carries that moment, not the time of the insert.
        /// </summary>
        private DateTime m_AddDate = System.DateTime.Now;
        private string m_Summary = string.Empty;
        private string m_Editor = string.Empty;
        private string m_Author = string.Empty;
        private int m_ViewNum;
        private int m_CommentNum;
        private int m_DiggNum;
        private int m_IsPass;
        /// <summary>
        /// Overwritten from Img by AddField before every save, so a value set through IsImg is not
        /// what gets written.
        /// </summary>
        private int m_IsImg;
        private string m_Img = string.Empty;
        private int m_IsTop;
        private int m_SpecialId;
        private int m_SourceId;
        private string m_Tags = string.Empty;
        private string m_Correlation = string.Empty;
        private int m_UserId;
        private string m_Version = string.Empty;
        private string m_SType = string.Empty;
        private string m_SLanguage = string.Empty;
        private string m_CopyrightType = string.Empty;
        private string m_OperatingSystem = string.Empty;
        private string m_UnZipPass = string.Empty;
        private string m_DemoUrl = string.Empty;
        private string m_RegUrl = string.Empty;
        private string m_DownUrl = string.Empty;
        #endregion

        #region 对象属性
        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        public int ChannelId
        {
            get { return m_ChannelId; }
            set { m_ChannelId = value; }
        }
        public int ClassId
        {
            get { return m_ClassId; }
            set { m_ClassId = value; }
        }
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        public string TColor
        {
            get { return m_TColor; }
            set { m_TColor = value; }
        }
        public DateTime AddDate
        {
            get { return m_AddDate; }
            set { m_AddDate = value; }
        }
        public string Summary
        {
            get { return m_Summary; }
            set { m_Summary = value; }
        }
        public string Editor
        {
            get { return m_Editor; }
            set { m_Editor = value; }
        }
        public string Author
        {
            get { return m_Author; }
            set { m_Author = value; }
        }
        public int ViewNum
        {
            get { return m_ViewNum; }
            set { m_ViewNum = value; }
        }
        public int CommentNum
        {
            get { return m_CommentNum; }
            set { m_CommentNum = value; }
        }
        public int DiggNum
        {
            get { return m_DiggNum; }
            set { m_DiggNum = value; }
        }
        public int IsPass
        {
            get { return m_IsPass; }
            set { m_IsPass = value; }
        }
        public int IsImg
        {
            get { return m_IsImg; }
            set { m_IsImg = value; }
        }
        public string Img
        {
            get { return m_Img; }
            set { m_Img = value; }
        }
        public int IsTop
        {
            get { return m_IsTop; }
            set { m_IsTop = value; }
        }
        public int SpecialId
        {
            get { return m_SpecialId; }
            set { m_SpecialId = value; }
        }
        public int SourceId
        {
            get { return m_SourceId; }
            set { m_SourceId = value; }
        }
        public string Tags
        {
            get { return m_Tags; }
            set { m_Tags = value; }
        }
        public string Correlation
        {
            get { return m_Correlation; }
            set { m_Correlation = value; }
        }
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }
        public string SType
        {
            get { return m_SType; }
            set { m_SType = value; }
        }
        public string SLanguage
        {
            get { return m_SLanguage; }
            set { m_SLanguage = value; }
        }
        public string CopyrightType
        {
            get { return m_CopyrightType; }
            set { m_CopyrightType = value; }
        }
        public string OperatingSystem
        {
            get { return m_OperatingSystem; }
            set { m_OperatingSystem = value; }
        }
        public string UnZipPass
        {
            get { return m_UnZipPass; }
            set { m_UnZipPass = value; }
        }
        public string DemoUrl
        {
            get { return m_DemoUrl; }
            set { m_DemoUrl = value; }
        }
        public string RegUrl
        {
            get { return m_RegUrl; }
            set { m_RegUrl = value; }
        }
        public string DownUrl
        {
            get { return m_DownUrl; }
            set { m_DownUrl = value; }
        }
        #endregion

        #region 构造函数
        public Soft()
        {
        }
        #endregion

        #region 获取详情
        /// <summary>
        /// 获取所有详情
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        public void GetAll(string _id, DbOperHandler doh)
        {
            doh.Reset();
            // The id is passed through Validator.StrToInt, with fallback 0, before it enters the
            // query text, and only the first row of the result is read.
            doh.SqlCmd = "select * from [Jbsite_Soft] where id=" + Validator.StrToInt(_id, 0);
            DataTable dt = doh.GetDataTable();
            // With no match the method returns without changes, leaving the defaults or values
            // from an earlier load.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Id keeps the caller's string, not the converted integer used in the query.
                this.Id = _id;
                this.m_ChannelId = Validator.StrToInt(dr["ChannelId"].ToString(), 0);
                this.m_ClassId = Validator.StrToInt(dr["ClassId"].ToString(), 0);
                this.m_Title = dr["Title"].ToString();
                this.m_TColor = dr["TColor"].ToString();
                // Numeric columns and AddDate go through Validator with fallbacks of 0 and the
                // current time. Text columns use ToString, which turns a database null into an
                // empty string.
                this.m_AddDate = Validator.StrToDate(dr["AddDate"].ToString(), System.DateTime.Now);
                this.m_Summary = dr["Summary"].ToString();
                this.m_Editor = dr["Editor"].ToString();
                this.m_Author = dr["Author"].ToString();
                this.m_ViewNum = Validator.StrToInt(dr["ViewNum"].ToString(), 0);
                this.m_CommentNum = Validator.StrToInt(dr["CommentNum"].ToString(), 0);
                this.m_DiggNum = Validator.StrToInt(dr["DiggNum"].ToString(), 0);
                this.m_IsPass = Validator.StrToInt(dr["IsPass"].ToString(), 0);
                this.m_IsImg = Validator.StrToInt(dr["IsImg"].ToString(), 0);
                this.m_Img = dr["Img"].ToString();
                this.m_IsTop = Validator.StrToInt(dr["IsTop"].ToString(), 0);
                this.m_SpecialId = Validator.StrToInt(dr["SpecialId"].ToString(), 0);
                this.m_SourceId = Validator.StrToInt(dr["SourceId"].ToString(), 0);
                this.m_Tags = dr["Tags"].ToString();
                this.m_Correlation = dr["Correlation"].ToString();
                this.m_UserId = Validator.StrToInt(dr["UserId"].ToString(), 0);
                // Every column from Version to DownUrl is copied as text, with no conversion or
                // fallback beyond ToString.
                this.m_Version = dr["Version"].ToString();
                this.m_SType = dr["SType"].ToString();
                this.m_SLanguage = dr["SLanguage"].ToString();
                this.m_CopyrightType = dr["CopyrightType"].ToString();
                this.m_OperatingSystem = dr["OperatingSystem"].ToString();
                this.m_UnZipPass = dr["UnZipPass"].ToString();
                this.m_DemoUrl = dr["DemoUrl"].ToString();
                this.m_RegUrl = dr["RegUrl"].ToString();
                this.m_DownUrl = dr["DownUrl"].ToString();
            }
        }
        #endregion

        #region 添加
        /// <summary>
        /// Returns the count from doh.Insert, and the totals are touched only when that count is
        /// above zero.
        /// </summary>
        public int Add(DbOperHandler doh)
        {
            doh.Reset();
            // AddField must come after Reset and before Insert so that the insert sends this
            // object's values.
            this.AddField(ref doh);
            int _n = doh.Insert("Jbsite_Soft");
            if (_n > 0)
            {
                doh.Reset();
                // Uses the object's current ChannelId, so that value must be set before Add is
                // called.
                doh.ConditionExpress = "id=" + this.ChannelId;
                doh.Count("Jbsite_Channel", "TopicNum");

                // Reset comes first because the system total call sets no condition of its own and
                // would otherwise run on the handler state left by the channel step.
                doh.Reset();
                doh.Count("Jbsite_System", "SoftNum");
            }
            return _n;
        }
        #endregion

        #region 修改
        /// <summary>
        /// Writes the AddField columns to the row matching this.Id and returns the result of
        /// doh.Update. It makes no Count or Substract calls, so moving an entry to another
        /// ChannelId does not shift TopicNum.
        /// </summary>
        public int Update(DbOperHandler doh)
        {
            doh.Reset();
            this.AddField(ref doh);
            // The condition is set after AddField on the same reset handler, so the fields and the
            // condition go into one update.
            doh.ConditionExpress = "id=" + Validator.StrToInt(this.Id, 0);
            return doh.Update("Jbsite_Soft");
        }
        #endregion

        #region 添加字段
        /// <summary>
        /// Shared by Add and Update, so any column added here is written by both. doh is passed by
        /// ref but never reassigned.
        /// </summary>
        private void AddField(ref DbOperHandler doh)
        {
            doh.AddFieldItem("ChannelId", this.m_ChannelId);
            doh.AddFieldItem("ClassId", this.m_ClassId);
            doh.AddFieldItem("Title", this.m_Title);
            doh.AddFieldItem("TColor", this.m_TColor);
            doh.AddFieldItem("AddDate", this.m_AddDate);
            doh.AddFieldItem("Summary", this.m_Summary);
            doh.AddFieldItem("Editor", this.m_Editor);
            doh.AddFieldItem("Author", this.m_Author);
            doh.AddFieldItem("ViewNum", this.m_ViewNum);
            doh.AddFieldItem("CommentNum", this.m_CommentNum);
            doh.AddFieldItem("DiggNum", this.m_DiggNum);
            doh.AddFieldItem("IsPass", this.m_IsPass);
            // IsImg is derived here instead of taken from callers: an empty Img writes 0 and Img
            // "shot.png" writes 1, whatever IsImg held before. A null Img is not equal to
            // string.Empty and so gives 1, and the derived value stays in m_IsImg afterwards.
            if (m_Img == string.Empty)
                m_IsImg = 0;
            else
                m_IsImg = 1;
            doh.AddFieldItem("IsImg", this.m_IsImg);
            doh.AddFieldItem("Img", this.m_Img);
            doh.AddFieldItem("IsTop", this.m_IsTop);
            doh.AddFieldItem("SpecialId", this.m_SpecialId);
            doh.AddFieldItem("SourceId", this.m_SourceId);
            doh.AddFieldItem("Tags", this.m_Tags);
            doh.AddFieldItem("Correlation", this.m_Correlation);
            doh.AddFieldItem("UserId", this.m_UserId);
            // The nine columns from Version to DownUrl follow the same name-to-field pattern, and
            // GetAll reads the same names back.
            doh.AddFieldItem("Version", this.m_Version);
            doh.AddFieldItem("SType", this.m_SType);
            doh.AddFieldItem("SLanguage", this.m_SLanguage);
            doh.AddFieldItem("CopyrightType", this.m_CopyrightType);
            doh.AddFieldItem("OperatingSystem", this.m_OperatingSystem);
            doh.AddFieldItem("UnZipPass", this.m_UnZipPass);
            doh.AddFieldItem("DemoUrl", this.m_DemoUrl);
            doh.AddFieldItem("RegUrl", this.m_RegUrl);
            doh.AddFieldItem("DownUrl", this.m_DownUrl);
        }
        #endregion

        #region 对象删除
        /// <summary>
        /// Deletes by the id argument, not by this.Id, and returns the result of doh.Delete.
        /// </summary>
        public int Del(string id, DbOperHandler doh)
        {
            doh.Reset();
            // The same condition serves both GetValue and Delete, since no Reset comes between
            // them.
            doh.ConditionExpress = "id=" + Validator.StrToInt(id, 0);
            // ChannelId has to be read before Delete, because afterwards the row no longer exists
            // and the channel to pass to Substract would be unknown.
            int _channelId = Validator.StrToInt(doh.GetValue("Jbsite_Soft", "ChannelId").ToString(), 0);
            int _n = doh.Delete("Jbsite_Soft");
            // The totals change only when the delete reports at least one row.
            if (_n > 0)
            {
                doh.Reset();
                // After Reset, the condition is rebuilt from the channel id read above.
                doh.ConditionExpress = "id=" + _channelId;
                doh.Substract("Jbsite_Channel", "TopicNum");

                // Reset before the system total, which sets no condition of its own.
                doh.Reset();
                doh.Substract("Jbsite_System", "SoftNum");
            }
            return _n;
        }
        #endregion
    }
}
