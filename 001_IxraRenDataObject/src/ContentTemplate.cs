/*
 * Reads the Rennovex_ContentTemplate table by numeric id. GetAll copies Title, Content and
 * ChannelId into this object's properties. GetTitle, GetContent and GetChannelId each run their
 * own one-column query and return the value without touching the instance. Every query passes the
 * id through SafeId and drives the caller's DbOperHandler as Reset, set SqlCmd, GetDataTable.
 */
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	public class ContentTemplate
	{
        private string m_Id="0";
        private string m_Title=string.Empty;
        private string m_Content=string.Empty;
        private int m_ChannelId=0;

		public ContentTemplate()
		{
		}
		private static string SafeId(string _id)
		{
			long id;
			return long.TryParse(_id,out id)?id.ToString():"0";
		}
		public void GetAll(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select * from [Rennovex_ContentTemplate] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			// When no row matches, nothing is assigned, so the properties keep their defaults or
			// whatever an earlier GetAll loaded.
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				this.Id=_id;
				this.Title=dr["Title"].ToString();
				this.Content=dr["Content"].ToString();
				this.ChannelId=Validator.StrToInt(dr["ChannelId"].ToString(),0);
			}
		}
		/// <summary>
		/// Returns an empty string both when no row matches and when the stored Title is null,
		/// since DBNull converts to empty text.
		/// </summary>
		public string GetTitle(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Title from [Rennovex_ContentTemplate] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Title"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		public string GetContent(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Content from [Rennovex_ContentTemplate] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Content"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// A missing row gives 0 here, whereas GetAll leaves ChannelId unchanged in that case.
		/// </summary>
		public int GetChannelId(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select ChannelId from [Rennovex_ContentTemplate] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return Validator.StrToInt(dr["ChannelId"].ToString(),0);
			}
			else
			{
				return 0;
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
        public string Content
        {
            set{ m_Content=value; }
            get{ return m_Content; }
        }
        public int ChannelId
        {
            set{ m_ChannelId=value; }
            get{ return m_ChannelId; }
        }
		#endregion
	}
}
