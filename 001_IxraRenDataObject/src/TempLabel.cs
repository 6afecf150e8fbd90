/*
 * Represents one row of the Jbsite_TempLabel table and reads it through a caller-supplied
 * DbOperHandler. GetAll copies the whole row into the properties. Each Get method runs its own
 * one-column query and returns the value without storing it. Every method resets the handler
 * before setting SqlCmd, so a single handler can be reused across calls. Integer columns fall back
 * to 0 and text columns to an empty string when no row matches.
 */
using System.Data;
using Jalronia.Common;
using IxraRen.DBUtility;

namespace IxraRen.DataObject
{
	/// <summary>
	/// 标签类
	/// </summary>
	public class TempLabel
	{
		private string m_Id = "0";	///<summary>编号</summary>
		private string m_Title = string.Empty;	///<summary>标题</summary>
		private string m_Info = string.Empty;	///<summary>说明</summary>
		/// <summary>
		/// Integer read through StrToInt with default 0; this class does not resolve it to another
		/// row.
		/// </summary>
		private int m_PId;	///<summary>父ID</summary>
		/// <summary>
		/// Plain integer column. Nothing here orders rows by it.
		/// </summary>
		private int m_Sort;	///<summary>排序</summary>
		/// <summary>
		/// Text kept exactly as stored; GetAll and GetSource copy it through ToString without
		/// processing it.
		/// </summary>
		private string m_Source = string.Empty;	///<summary>源码</summary>

		///<summary>编号</summary>
		public string Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		///<summary>标题</summary>
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; }
		}
		///<summary>说明</summary>
		public string Info
		{
			get { return m_Info; }
			set { m_Info = value; }
		}
		///<summary>父ID</summary>
		public int PId
		{
			get { return m_PId; }
			set { m_PId = value; }
		}
		///<summary>排序</summary>
		public int Sort
		{
			get { return m_Sort; }
			set { m_Sort = value; }
		}
		///<summary>源码</summary>
		public string Source
		{
			get { return m_Source; }
			set { m_Source = value; }
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public TempLabel()
		{
		}

		/// <summary>
		/// 获取所有字段值
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public void GetAll(string _id, DbOperHandler doh)
		{
			// Reset before reuse because the handler is shared across calls and queries.
			doh.Reset();
			// The id is converted with Validator.StrToInt (default 0), so "3" queries where id=3.
			doh.SqlCmd = "select * from [Jbsite_TempLabel] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			// If no row matches, the properties keep their current values rather than being
			// cleared.
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				// Id receives the caller's string, not the number used in the query.
				Id = _id;
				Title = dr["Title"].ToString();
				Info = dr["Info"].ToString();
				// A DBNull PId becomes an empty string through ToString before conversion.
				PId = Validator.StrToInt(dr["PId"].ToString(),0);
				Sort = Validator.StrToInt(dr["Sort"].ToString(),0);
				Source = dr["Source"].ToString();
			}
		}
		
		/// <summary>
		/// 获取标题
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetTitle(string _id, DbOperHandler doh)
		{
			doh.Reset();
			// Same steps as GetAll for the Title column alone. The property itself is not updated.
			doh.SqlCmd = "select Title from [Jbsite_TempLabel] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Title"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取说明
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetInfo(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Info from [Jbsite_TempLabel] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Info"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取父ID
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetPId(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select PId from [Jbsite_TempLabel] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Returns 0 both for a missing row and for a stored 0, so callers cannot tell the
				// two apart.
				return Validator.StrToInt(dt.Rows[0]["PId"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取排序
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetSort(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Sort from [Jbsite_TempLabel] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Converted the same way as PId, with 0 as the fallback.
				return Validator.StrToInt(dt.Rows[0]["Sort"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取源码
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetSource(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Source from [Jbsite_TempLabel] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Returned as stored; a DBNull Source gives an empty string.
				return dt.Rows[0]["Source"].ToString();
			}
			return string.Empty;
		}
	}
}
