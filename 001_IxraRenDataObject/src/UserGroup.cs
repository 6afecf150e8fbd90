/*
 * Reads one row of the Jbsite_UserGroup table by numeric id: the group name, the Setting text, the
 * IsLogin integer and the UserTotal count. GetAll copies every column onto the instance with one
 * query. Each other getter runs its own single-column query on the reset DbOperHandler and returns
 * the value, with 0 or an empty string when no row matches.
 */
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	/// <summary>
	/// UserGroup 的摘要说明。
	/// </summary>
	public class UserGroup
	{
		
		public UserGroup()
		{
			
		}
		
		///<summary>
		///ID
		///</summary>
		private string m_Id = "0";
		/// <summary>
		///ID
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
		private string m_GroupName = string.Empty;
		/// <summary>
		///名称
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
		///设置
		///</summary>
		private string m_Setting = string.Empty;
		/// <summary>
		///设置
		///</summary>
		public string Setting
		{
			get
			{
				return m_Setting;
			}
			set
			{
				m_Setting = value;
			}
		}

		///<summary>
		///是否能登陆
		///</summary>
		private int m_IsLogin;
		/// <summary>
		///是否能登陆
		///</summary>
		public int IsLogin
		{
			get
			{
				return m_IsLogin;
			}
			set
			{
				m_IsLogin = value;
			}
		}

		///<summary>
		///用户总数
		///</summary>
		private int m_UserTotal;
		/// <summary>
		///用户总数
		///</summary>
		public int UserTotal
		{
			get
			{
				return m_UserTotal;
			}
			set
			{
				m_UserTotal = value;
			}
		}


		/* 直接成员读取方法 */
		/// <summary>
		///读取类全部属性成员的值
		///根据字段名只读
		///</summary>
		public void GetAll(string _id, DbOperHandler doh)
		{
			
			// The handler comes from the caller and may hold an earlier command, so it is reset
			// first.
			doh.Reset();
			// The id is passed through StrToInt, so the SQL text gets an integer literal rather
			// than the caller's string.
			doh.SqlCmd = "select * from [Jbsite_UserGroup] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			// When no row matches, the instance keeps its previous values.
			if(dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				// Id stores the caller's string as given, not the integer the query used.
				Id = _id;
				GroupName = dr["GroupName"].ToString();
				// Setting is kept as the column's raw text, and nothing here parses it.
				Setting = dr["Setting"].ToString();
				IsLogin = Jalronia.Common.Validator.StrToInt(dr["IsLogin"].ToString(),0);
				UserTotal = Jalronia.Common.Validator.StrToInt(dr["UserTotal"].ToString(),0);
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetGroupName(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select GroupName from [Jbsite_UserGroup] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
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
		public string GetSetting(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Setting from [Jbsite_UserGroup] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Setting"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetIsLogin(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select IsLogin from [Jbsite_UserGroup] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["IsLogin"].ToString(),0);
			}
			else
			{
				// 0 comes back both for an unknown id and for a stored 0, so a missing group reads
				// the same as IsLogin 0.
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetUserTotal(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select UserTotal from [Jbsite_UserGroup] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				// UserTotal is returned as stored in the column; it is not counted from other rows
				// here.
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["UserTotal"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
	}
}
