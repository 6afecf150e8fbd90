/*
 * Loads one row of the Jbsite_Channel table into a mutable object whose properties mirror the
 * row's columns. GetAll first turns the id into a number with SafeId. It then queries through the
 * caller's DbOperHandler in the order Reset, set SqlCmd, GetDataTable, and copies and converts
 * each column. When no row matches, it fills every property with a fixed placeholder channel
 * instead of keeping earlier values.
 */
using System;
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	public class Channel
	{
        /// <summary>
        /// After a successful GetAll this holds the caller's raw string, not SafeId's normalised
        /// form, so "007" loads row 7 but Id stays "007".
        /// </summary>
        private string m_Id="0";
        private string m_Title=string.Empty;
        private string m_Dir=string.Empty;
        private bool m_Enabeld;
        private string m_Info;
        /// <summary>
        /// A new instance starts as "System", but the no-row branch of GetAll sets "Article", so
        /// the value depends on whether GetAll ran.
        /// </summary>
        private string m_Type="System";
        private int m_PId=0;
        private string m_ItemName;
        private string m_ItemUnit;
        private int m_TemplateId=0;
        private int m_TemplateDiss=0;
        private bool m_IsNav;
        private bool m_IsOut;
        private string m_OutUrl;
        private bool m_Target;
        private int m_TopicNum;
        private int m_CommentNum;

		public Channel()
		{
		
		}
		/// <summary>
		/// Normalises an id to the decimal text of a long before it goes into the SQL. " 12 "
		/// becomes "12" and "-3" stays "-3", while null, "", "1.5", "abc" or a number beyond the
		/// long range all become "0".
		/// </summary>
		private static string SafeId(string _id)
		{
			long id;
			return long.TryParse(_id,out id)?id.ToString():"0";
		}
		public void GetAll(string _id,DbOperHandler doh)
		{
			doh.Reset();
			// Only the first returned row is read; any further rows the query matches are ignored.
			doh.SqlCmd="SELECT * FROM [Jbsite_Channel] WHERE id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				this.Id=_id;
				this.Title=dr["Title"].ToString();
				this.Dir=dr["Dir"].ToString();
				// A flag is true only when the column's text is exactly "1"; "0", any other text
				// and a null column (DBNull gives empty text) all give false.
				this.Enabled=dr["Enabled"].ToString()=="1";
				this.Info=dr["Info"].ToString();
				this.Type=dr["Type"].ToString();
				// Numeric columns are read as text and passed to Validator.StrToInt with 0 as its
				// second argument; a null column reaches it as an empty string.
				this.PId=Validator.StrToInt(dr["PId"].ToString(),0);
				this.ItemName=dr["ItemName"].ToString();
				this.ItemUnit=dr["ItemUnit"].ToString();
				this.TemplateId=Validator.StrToInt(dr["TemplateId"].ToString(),0);
				this.TemplateDiss=Validator.StrToInt(dr["TemplateDiss"].ToString(),0);
				this.IsNav=dr["IsNav"].ToString()=="1";
				this.IsOut=dr["IsOut"].ToString()=="1";
				this.OutUrl=dr["OutUrl"].ToString();
				this.Target=dr["Target"].ToString()=="1";
				this.TopicNum=Validator.StrToInt(dr["TopicNum"].ToString(),0);
				this.CommentNum=Validator.StrToInt(dr["CommentNum"].ToString(),0);
			}
			else
			{
				// The fallback sets every field, so a reused instance keeps no other channel's data.
				this.Id="0";
				this.Title="公共频道";
				this.Type="Article";
				this.Dir="";
				this.ItemName="信息";
                this.ItemUnit ="篇";
				this.Enabled=false;
				this.Info=null;
				this.PId=0;
				this.TemplateId=0;
				this.TemplateDiss=0;
				this.IsNav=false;
				this.IsOut=false;
				this.OutUrl=null;
				this.Target=false;
				this.TopicNum=0;
				this.CommentNum=0;
			}
		}
		#region 属性
        public string Id
        {
            set{ m_Id=value; }
            get{ return m_Id; }
        }
        public string Title
        {
            set{ m_Title=value; }
            get{ return m_Title; }
        }
        public string Dir
        {
            set{ m_Dir=value; }
            get{ return m_Dir; }
        }
        public bool Enabled
        {
            set{ m_Enabeld=value; }
            get{ return m_Enabeld; }
        }
        public string Info
        {
            set{ m_Info=value; }
            get{ return m_Info; }
        }
        public string Type
        {
            set{ m_Type=value; }
            get{ return m_Type; }
        }
        public int PId
        {
            set{ m_PId=value; }
            get{ return m_PId; }
        }
        public string ItemName
        {
            set{ m_ItemName=value; }
            get{ return m_ItemName; }
        }
        public string ItemUnit
        {
            set{ m_ItemUnit=value; }
            get{ return m_ItemUnit; }
        }
        public int TemplateId
        {
            set{ m_TemplateId=value; }
            get{ return m_TemplateId; }
        }
        public int TemplateDiss
        {
            set{ m_TemplateDiss=value; }
            get{ return m_TemplateDiss; }
        }
        public bool IsNav
        {
            set{ m_IsNav=value; }
            get{ return m_IsNav; }
        }
        public bool IsOut
        {
            set{ m_IsOut=value; }
            get{ return m_IsOut; }
        }
        public string OutUrl
        {
            set{ m_OutUrl=value; }
            get{ return m_OutUrl; }
        }
        public bool Target
        {
            set{ m_Target=value; }
            get{ return m_Target; }
        }
        public int TopicNum
        {
            set{ m_TopicNum=value; }
            get{ return m_TopicNum; }
        }
        public int CommentNum
        {
            set{ m_CommentNum=value; }
            get{ return m_CommentNum; }
        }
		#endregion
	}
}
