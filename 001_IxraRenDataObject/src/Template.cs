/*
 * Reads one row of the Jbsite_Template table by numeric id into properties named after its
 * columns, including the Source text and the parent id PId. Every read resets the supplied
 * DbOperHandler, issues a select and looks only at the first returned row. GetAll fills the whole
 * instance at once. Each Get method fetches one column and returns it directly, giving 0 or an
 * empty string when the id matches nothing.
 */
using System;
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	/// <summary>
	/// Template 的摘要说明。
	/// </summary>
	public class Template
	{
		
		public Template()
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
		///名称
		///</summary>
		private string m_Title = string.Empty;
		/// <summary>
		///名称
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
		///父ＩＤ
		///</summary>
		private int m_PId;
		/// <summary>
		///父ＩＤ
		///</summary>
		public int PId
		{
			get
			{
				return m_PId;
			}
			set
			{
				m_PId = value;
			}
		}

		///<summary>
		///分类
		///</summary>
		private string m_Type = string.Empty;
		/// <summary>
		///分类
		///</summary>
		public string Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
			}
		}

		///<summary>
		///子分类
		///</summary>
		private string m_SType = string.Empty;
		/// <summary>
		///子分类
		///</summary>
		public string SType
		{
			get
			{
				return m_SType;
			}
			set
			{
				m_SType = value;
			}
		}

		///<summary>
		///是否系统默认
		///</summary>
		private int m_IsDefault;
		/// <summary>
		///是否系统默认
		///</summary>
		public int IsDefault
		{
			get
			{
				return m_IsDefault;
			}
			set
			{
				m_IsDefault = value;
			}
		}

		///<summary>
		///源代码
		///</summary>
		private string m_Source = string.Empty;
		/// <summary>
		///源代码
		///</summary>
		public string Source
		{
			get
			{
				return m_Source;
			}
			set
			{
				m_Source = value;
			}
		}


		/* 直接成员读取方法 */
		/// <summary>
		///读取类全部属性成员的值
		///根据字段名只读
		///</summary>
		public void GetAll(string _id, DbOperHandler doh)
		{
			
			// The caller's handler may carry an earlier command, so it is reset before this query
			// is set.
			doh.Reset();
			// The id is reduced to the int from StrToInt before concatenation, so only an integer
			// literal reaches the SQL.
			doh.SqlCmd = "select * from [Jbsite_Template] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			// If no row matches, no property changes and the instance keeps its previous values.
			if(dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				// Id keeps the caller's string as given, not the parsed integer used in the query.
				Id = _id;
				Title = dr["Title"].ToString();
				PId = Jalronia.Common.Validator.StrToInt(dr["PId"].ToString(),0);
				// Inside this class the name Type means the string property, so this line assigns
				// the property rather than referring to System.Type.
				Type = dr["Type"].ToString();
				SType = dr["SType"].ToString();
				IsDefault = Jalronia.Common.Validator.StrToInt(dr["IsDefault"].ToString(),0);
				// Source is copied whole as a string, and a null column yields an empty string
				// through DBNull.ToString.
				Source = dr["Source"].ToString();
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetTitle(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Title from [Jbsite_Template] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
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
		public int GetPId(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select PId from [Jbsite_Template] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["PId"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetType(string _id, DbOperHandler doh)
		{
			
			// This GetType takes two parameters, so it overloads object.GetType() rather than
			// hiding it; a call with no arguments still returns the runtime type.
			doh.Reset();
			doh.SqlCmd = "select Type from [Jbsite_Template] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Type"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetSType(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select SType from [Jbsite_Template] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["SType"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetIsDefault(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select IsDefault from [Jbsite_Template] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["IsDefault"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetSource(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Source from [Jbsite_Template] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Source"].ToString();
			}
			else
			{
				// An empty string also covers a row whose Source is empty or null, not only a
				// missing row.
				return string.Empty;
			}
		}
	}
}
