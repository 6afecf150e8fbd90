/*
 * Maps one row of the Jbsite_Article table to an in-memory object and writes it back through a
 * DbOperHandler that the caller supplies. GetAll loads a row by id into the fields. Add and Update
 * both send the column list built by AddField, and Del removes a row by id. Add calls Count and
 * Del calls Substract on the same two columns: the owning channel's TopicNum and the ArticleNum
 * column of Jbsite_System. Every method starts with doh.Reset, and inside a method the handler
 * carries its condition and fields from one call to the next.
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
    public class Article
    {
        #region 成员变量定义
        /// <summary>
        /// Id is kept as a string. The default "0" is what Update passes to Validator.StrToInt to
        /// build its condition if no Id was set or loaded.
        /// </summary>
        private string m_Id = "0";
        private int m_ChannelId;
        private int m_ClassId;
        private string m_Title = string.Empty;
        private string m_TColor = string.Empty;
        /// <summary>
        /// Set when the object is constructed, so an article added without an explicit AddDate
        /// carries that moment rather than the time of the insert.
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
        /// Callers cannot set this for a save, because AddField overwrites it from Img before
        /// writing.
        /// </summary>
        private int m_IsImg;
        private string m_Img = string.Empty;
        private int m_IsTop;
        private int m_SpecialId;
        private int m_SourceId;
        private string m_Tags = string.Empty;
        private string m_Correlation = string.Empty;
        private int m_UserId;
        private string m_Content = string.Empty;
        private string m_UploadFiles = string.Empty;
        #endregion

        #region 对象属性
        public string Id
        {
            get{return m_Id;}
            set{m_Id=value;}
        }
        public int ChannelId
        {
            get{return m_ChannelId;}
            set{m_ChannelId=value;}
        }
        public int ClassId
        {
            get{return m_ClassId;}
            set{m_ClassId=value;}
        }
        public string Title
        {
            get{return m_Title;}
            set{m_Title=value;}
        }
        public string TColor
        {
            get{return m_TColor;}
            set{m_TColor=value;}
        }
        public DateTime AddDate
        {
            get{return m_AddDate;}
            set{m_AddDate=value;}
        }
        public string Summary
        {
            get{return m_Summary;}
            set{m_Summary=value;}
        }
        public string Editor
        {
            get{return m_Editor;}
            set{m_Editor=value;}
        }
        public string Author
        {
            get{return m_Author;}
            set{m_Author=value;}
        }
        public int ViewNum
        {
            get{return m_ViewNum;}
            set{m_ViewNum=value;}
        }
        public int CommentNum
        {
            get{return m_CommentNum;}
            set{m_CommentNum=value;}
        }
        public int DiggNum
        {
            get{return m_DiggNum;}
            set{m_DiggNum=value;}
        }
        public int IsPass
        {
            get{return m_IsPass;}
            set{m_IsPass=value;}
        }
        public int IsImg
        {
            get{return m_IsImg;}
            set{m_IsImg=value;}
        }
        public string Img
        {
            get{return m_Img;}
            set{m_Img=value;}
        }
        public int IsTop
        {
            get{return m_IsTop;}
            set{m_IsTop=value;}
        }
        public int SpecialId
        {
            get{return m_SpecialId;}
            set{m_SpecialId=value;}
        }
        public int SourceId
        {
            get{return m_SourceId;}
            set{m_SourceId=value;}
        }
        public string Tags
        {
            get{return m_Tags;}
            set{m_Tags=value;}
        }
        public string Correlation
        {
            get{return m_Correlation;}
            set{m_Correlation=value;}
        }
        public int UserId
        {
            get{return m_UserId;}
            set{m_UserId=value;}
        }
        public string Content
        {
            get{return m_Content;}
            set{m_Content=value;}
        }
        public string UploadFiles
        {
            get{return m_UploadFiles;}
            set{m_UploadFiles=value;}
        }
        #endregion

        #region 构造函数
        public Article()
        {
        }
        #endregion

        #region 获取详情
        /// <summary>
        /// 获取所有详情
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        public void GetAll(string _id,DbOperHandler doh)
        {
            doh.Reset();
            // The id string goes through Validator.StrToInt, with 0 as the fallback argument,
            // before it is placed in the query text, and only the first row of the result is read.
            doh.SqlCmd="select * from [Jbsite_Article] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            // GetAll returns nothing. When no row matches, no field is assigned and the object
            // keeps whatever values it already had.
            if(dt.Rows.Count>0)
            {
                DataRow dr=dt.Rows[0];
                // Id stores the caller's string as given, not the converted integer used in the
                // query.
                Id=_id;
                m_ChannelId=Validator.StrToInt(dr["ChannelId"].ToString(),0);
                m_ClassId=Validator.StrToInt(dr["ClassId"].ToString(),0);
                m_Title=dr["Title"].ToString();
                m_TColor=dr["TColor"].ToString();
                // Numeric columns and AddDate are read through their string form, with fallbacks
                // of 0 and the current time. Text columns are copied with ToString, which turns a
                // database null into an empty string.
                m_AddDate=Validator.StrToDate(dr["AddDate"].ToString(),System.DateTime.Now);
                m_Summary=dr["Summary"].ToString();
                m_Editor=dr["Editor"].ToString();
                m_Author=dr["Author"].ToString();
                m_ViewNum=Validator.StrToInt(dr["ViewNum"].ToString(),0);
                m_CommentNum=Validator.StrToInt(dr["CommentNum"].ToString(),0);
                m_DiggNum=Validator.StrToInt(dr["DiggNum"].ToString(),0);
                m_IsPass=Validator.StrToInt(dr["IsPass"].ToString(),0);
                m_IsImg=Validator.StrToInt(dr["IsImg"].ToString(),0);
                m_Img=dr["Img"].ToString();
                m_IsTop=Validator.StrToInt(dr["IsTop"].ToString(),0);
                m_SpecialId=Validator.StrToInt(dr["SpecialId"].ToString(),0);
                m_SourceId=Validator.StrToInt(dr["SourceId"].ToString(),0);
                m_Tags=dr["Tags"].ToString();
                m_Correlation=dr["Correlation"].ToString();
                m_UserId=Validator.StrToInt(dr["UserId"].ToString(),0);
                m_Content=dr["Content"].ToString();
                m_UploadFiles=dr["UploadFiles"].ToString();
            }
        }
        #endregion

        #region 添加
        /// <summary>
        /// Returns the value from doh.Insert, and the two counter calls run only when that value is
        /// above zero.
        /// </summary>
        public int Add(DbOperHandler doh)
        {
            doh.Reset();
            // AddField has to run after Reset and before Insert so that the insert sends this
            // object's values.
            this.AddField(ref doh);
            int _n=doh.Insert("Jbsite_Article");
            if(_n>0)
            {
                doh.Reset();
                // The channel condition uses the ChannelId currently on the object, so that value
                // must be set before Add is called.
                doh.ConditionExpress="id="+this.ChannelId;
                doh.Count("Jbsite_Channel","TopicNum");

                // Reset comes first here because the system counter call sets no ConditionExpress
                // of its own and would otherwise run on the handler state left by the channel
                // step.
                doh.Reset();
                doh.Count("Jbsite_System","ArticleNum");
            }
            return _n;
        }
        #endregion

        #region 修改
        /// <summary>
        /// Writes every AddField column to the row whose id is this.Id. Unlike Add and Del it makes
        /// no Count or Substract calls, so changing ChannelId through Update leaves TopicNum as it
        /// was.
        /// </summary>
        public int Update(DbOperHandler doh)
        {
            doh.Reset();
            this.AddField(ref doh);
            // The condition is set after AddField on the same reset handler, so the fields and the
            // condition go into one update.
            doh.ConditionExpress="id="+Validator.StrToInt(this.Id,0);
            return doh.Update("Jbsite_Article");
        }
        #endregion

        #region 添加字段
        /// <summary>
        /// Builds the column list shared by Add and Update, so any column added here is written by
        /// both. doh is passed by ref but never reassigned.
        /// </summary>
        private void AddField(ref DbOperHandler doh)
        {
            doh.AddFieldItem("ChannelId",this.m_ChannelId);
            doh.AddFieldItem("ClassId",this.m_ClassId);
            doh.AddFieldItem("Title",this.m_Title);
            doh.AddFieldItem("TColor",this.m_TColor);
            doh.AddFieldItem("AddDate",this.m_AddDate);
            doh.AddFieldItem("Summary",this.m_Summary);
            doh.AddFieldItem("Editor",this.m_Editor);
            doh.AddFieldItem("Author",this.m_Author);
            doh.AddFieldItem("ViewNum",this.m_ViewNum);
            doh.AddFieldItem("CommentNum",this.m_CommentNum);
            doh.AddFieldItem("DiggNum",this.m_DiggNum);
            doh.AddFieldItem("IsPass",this.m_IsPass);
            // IsImg is derived from Img on every save: an empty Img writes 0 and Img "a.jpg"
            // writes 1, whatever IsImg held before. A null Img is not equal to string.Empty and
            // also gives 1, and the derived value stays in m_IsImg after the call.
            if(m_Img==string.Empty)
                m_IsImg=0;
            else
                m_IsImg=1;
            doh.AddFieldItem("IsImg",this.m_IsImg);
            doh.AddFieldItem("Img",this.m_Img);
            doh.AddFieldItem("IsTop",this.m_IsTop);
            doh.AddFieldItem("SpecialId",this.m_SpecialId);
            doh.AddFieldItem("SourceId",this.m_SourceId);
            doh.AddFieldItem("Tags",this.m_Tags);
            doh.AddFieldItem("Correlation",this.m_Correlation);
            doh.AddFieldItem("UserId",this.m_UserId);
            doh.AddFieldItem("Content",this.m_Content);
            doh.AddFieldItem("UploadFiles",this.m_UploadFiles);
        }
        #endregion

        #region 对象删除
        /// <summary>
        /// Deletes by the id argument, not by this.Id, and returns the value from doh.Delete. The
        /// counters change only when that value is above zero.
        /// </summary>
        public int Del(string id,DbOperHandler doh)
        {
            doh.Reset();
            // This one condition serves both GetValue and Delete, since there is no Reset between
            // them.
            doh.ConditionExpress="id="+Validator.StrToInt(id,0);
            // ChannelId is read before the delete because the row no longer exists afterwards, and
            // the channel id is needed to choose which TopicNum goes through Substract.
            int _channelId=Validator.StrToInt(doh.GetValue("Jbsite_Article","ChannelId").ToString(),0);
            int _n=doh.Delete("Jbsite_Article");
            if(_n>0)
            {
                doh.Reset();
                doh.ConditionExpress="id="+_channelId;
                doh.Substract("Jbsite_Channel","TopicNum");

                // Reset before the system counter, which carries no condition of its own.
                doh.Reset();
                doh.Substract("Jbsite_System","ArticleNum");
            }
            return _n;
        }
        #endregion
    }
}
