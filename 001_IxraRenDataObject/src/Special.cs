/*
 * Loads one row of the Jbsite_Special table, found by its numeric id, into an object whose
 * properties mirror the row's columns. Callers pass a DbOperHandler to every read. Each method
 * resets the handler, sets a select text and looks only at the first row of the returned
 * DataTable. GetAll copies every column onto the instance with one query. Each single-column
 * getter runs its own query and returns the value without touching the instance, giving 0 or an
 * empty string when no row matches.
 */
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	/// <summary>
	/// Special 的摘要说明。
	/// </summary>
	public class Special
	{
		
		/// <summary>
		/// Leaves every property at its field default until GetAll fills them: Id is "0", strings
		/// are empty and integers are 0.
		/// </summary>
		public Special()
		{
			
		}
		
		private string m_Id = "0";
		/// <summary>
		/// Kept as a string. GetAll stores the caller's text here unchanged, not the integer it
		/// parsed for the query.
		/// </summary>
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
		///归属栏目
		///</summary>
		private int m_ChannelId;
		/// <summary>
		///归属栏目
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
		///专题标题
		///</summary>
		private string m_Title = string.Empty;
		/// <summary>
		///专题标题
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
		///简介
		///</summary>
		private string m_Info = string.Empty;
		/// <summary>
		///简介
		///</summary>
		public string Info
		{
			get
			{
				return m_Info;
			}
			set
			{
				m_Info = value;
			}
		}

		///<summary>
		///栏目组
		///</summary>
		private string m_GroupName = string.Empty;
		/// <summary>
		///栏目组
		///</summary>
		public string GroupName
		{
			get
			{
				return m_GroupName;
			}
			set
			{
				m_GroupName = value;
			}
		}

		///<summary>
		///排序序列
		///</summary>
		private int m_IsTop;
		/// <summary>
		///排序序列
		///</summary>
		public int IsTop
		{
			get
			{
				return m_IsTop;
			}
			set
			{
				m_IsTop = value;
			}
		}

		///<summary>
		///图片地址
		///</summary>
		private string m_Img = string.Empty;
		/// <summary>
		///图片地址
		///</summary>
		public string Img
		{
			get
			{
				return m_Img;
			}
			set
			{
				m_Img = value;
			}
		}

		///<summary>
		///模板Id
		///</summary>
		private int m_TemplateId;
		/// <summary>
		///模板Id
		///</summary>
		public int TemplateId
		{
			get
			{
				return m_TemplateId;
			}
			set
			{
				m_TemplateId = value;
			}
		}

		///<summary>
		///页大小
		///</summary>
		private int m_PageSize;
		/// <summary>
		///页大小
		///</summary>
		public int PageSize
		{
			get
			{
				return m_PageSize;
			}
			set
			{
				m_PageSize = value;
			}
		}


		/* 直接成员读取方法 */
		/// <summary>
		///读取类全部属性成员的值
		///根据字段名只读
		///</summary>
		public void GetAll(string _id, DbOperHandler doh)
		{
			
			// The handler is passed in and reused across reads, so it is reset before a new
			// command is set on it.
			doh.Reset();
			// Only the int returned by StrToInt is concatenated, so the SQL text receives an
			// integer literal and never the raw id string.
			doh.SqlCmd = "select * from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			// With no matching row nothing is assigned, so the object keeps whatever values it
			// held before, including an earlier Id.
			if(dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				// Id takes _id as given rather than the parsed number, so its text can differ in
				// form from the id that was actually queried.
				Id = _id;
				ChannelId = Jalronia.Common.Validator.StrToInt(dr["ChannelId"].ToString(),0);
				// ToString on a DBNull value gives an empty string, so a null text column becomes
				// "" rather than null.
				Title = dr["Title"].ToString();
				Info = dr["Info"].ToString();
				GroupName = dr["GroupName"].ToString();
				IsTop = Jalronia.Common.Validator.StrToInt(dr["IsTop"].ToString(),0);
				Img = dr["Img"].ToString();
				TemplateId = Jalronia.Common.Validator.StrToInt(dr["TemplateId"].ToString(),0);
				PageSize = Jalronia.Common.Validator.StrToInt(dr["PageSize"].ToString(),0);
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetChannelId(string _id, DbOperHandler doh)
		{
			
			// Each single-column getter costs its own round trip; reading several fields of one
			// row is cheaper through GetAll.
			doh.Reset();
			doh.SqlCmd = "select ChannelId from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["ChannelId"].ToString(),0);
			}
			else
			{
				// 0 is returned both when no row has this id and when the column itself holds 0,
				// so callers cannot tell the two apart.
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetTitle(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Title from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Title"].ToString();
			}
			else
			{
				// An empty string here covers three cases: a missing row, an empty Title and a
				// null Title.
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetInfo(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Info from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Info"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetGroupName(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select GroupName from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["GroupName"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetIsTop(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select IsTop from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["IsTop"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetImg(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Img from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Img"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetTemplateId(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select TemplateId from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["TemplateId"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetPageSize(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select PageSize from [Jbsite_Special] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				// A stored PageSize of 0 and a missing row both return 0, so a caller that divides
				// by this value has to check it first.
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["PageSize"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
	}
}
