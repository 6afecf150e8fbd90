/*
 * Reads one row of the Jbsite_Thumb table by numeric id, exposing its channel id, its title and
 * the iWidth and iHeight integers. GetAll copies the first matching row onto the instance with one
 * query. The other getters each run a separate single-column query on the reset DbOperHandler and
 * return the value, or 0 or an empty string when nothing matches.
 */
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	/// <summary>
	/// Thumb 的摘要说明。
	/// 文档说明：缩略图
	/// </summary>
	public class Thumb
	{
		
		public Thumb()
		{
			
		}
		
		///<summary>
		///id
		///</summary>
		private string m_Id = "0";
		/// <summary>
		///id
		///</summary>
		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}

		///<summary>
		///栏目ＩＤ
		///</summary>
		private int m_ChannelId;
		/// <summary>
		///栏目ＩＤ
		///</summary>
		public int ChannelId
		{
			get
			{
				return m_ChannelId;
			}
			set
			{
				m_ChannelId = value;
			}
		}

		///<summary>
		///标题
		///</summary>
		private string m_Title = string.Empty;
		/// <summary>
		///标题
		///</summary>
		public string Title
		{
			get
			{
				return m_Title;
			}
			set
			{
				m_Title = value;
			}
		}

		///<summary>
		///宽度值
		///</summary>
		private int m_iWidth;
		/// <summary>
		///宽度值
		///</summary>
		public int iWidth
		{
			get
			{
				return m_iWidth;
			}
			set
			{
				m_iWidth = value;
			}
		}

		///<summary>
		///高度值
		///</summary>
		private int m_iHeight;
		/// <summary>
		///高度值
		///</summary>
		public int iHeight
		{
			get
			{
				return m_iHeight;
			}
			set
			{
				m_iHeight = value;
			}
		}


		/* 直接成员读取方法 */
		/// <summary>
		///读取类全部属性成员的值
		///根据字段名只读
		///</summary>
		public void GetAll(string _id, DbOperHandler doh)
		{
			
			// The handler is shared with the caller, so it is reset before the new select text is
			// set.
			doh.Reset();
			// Only the integer from StrToInt is concatenated into the SQL text.
			doh.SqlCmd = "select * from [Jbsite_Thumb] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			// With no row, GetAll assigns nothing and the properties keep their earlier values.
			if(dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				Id = _id;
				ChannelId = Jalronia.Common.Validator.StrToInt(dr["ChannelId"].ToString(),0);
				Title = dr["Title"].ToString();
				// Width and height go through StrToInt with 0 as the second argument, the same
				// value the getters return for a missing id.
				iWidth = Jalronia.Common.Validator.StrToInt(dr["iWidth"].ToString(),0);
				iHeight = Jalronia.Common.Validator.StrToInt(dr["iHeight"].ToString(),0);
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetChannelId(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select ChannelId from [Jbsite_Thumb] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["ChannelId"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetTitle(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Title from [Jbsite_Thumb] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Title"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetiWidth(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select iWidth from [Jbsite_Thumb] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["iWidth"].ToString(),0);
			}
			else
			{
				// A missing row and a stored width of 0 both give 0.
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetiHeight(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select iHeight from [Jbsite_Thumb] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				// As with width, 0 here may mean either no row or a stored height of 0.
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["iHeight"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
	}
}
