/*
 * Holds one row of the Jbsite_Collection table in memory and reads it back through a
 * caller-supplied DbOperHandler. GetAll loads every column of the row whose id matches into the
 * properties at once. Each Get method runs its own single-column query and returns the value
 * directly, without touching the properties. Every read resets the handler, assigns SqlCmd and
 * then calls GetDataTable, so one handler can be passed to several calls in turn. When no row
 * matches, GetAll leaves the properties unchanged and the getters return an empty string or 0.
 */
using System.Data;
using Jalronia.Common;
using IxraRen.DBUtility;

namespace IxraRen.DataObject
{
	/// <summary>
	/// 信息采集类
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Kept as a string. GetAll copies the caller's id text here as given, while the queries
		/// use the value returned by Validator.StrToInt.
		/// </summary>
		private string m_Id = "0";	///<summary>编号</summary>
		private string m_Title = string.Empty;	///<summary>标题</summary>
		private string m_Content = string.Empty;	///<summary>内容</summary>
		private string m_PhotoUrl = string.Empty;	///<summary>标题图片</summary>
		/// <summary>
		/// Integer flag read through Validator.StrToInt with 0 as the default.
		/// </summary>
		private int m_IsImg;	///<summary>是否有图片</summary>
		/// <summary>
		/// One string holding a comma-separated list; nothing in this class splits it.
		/// </summary>
		private string m_Img = string.Empty;	///<summary>远程图片(逗号分隔)</summary>
		private int m_ItemId;	///<summary>信息编号</summary>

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
		///<summary>内容</summary>
		public string Content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}
		///<summary>标题图片</summary>
		public string PhotoUrl
		{
			get { return m_PhotoUrl; }
			set { m_PhotoUrl = value; }
		}
		///<summary>是否有图片</summary>
		public int IsImg
		{
			get { return m_IsImg; }
			set { m_IsImg = value; }
		}
		///<summary>远程图片(逗号分隔)</summary>
		public string Img
		{
			get { return m_Img; }
			set { m_Img = value; }
		}
		///<summary>信息编号</summary>
		public int ItemId
		{
			get { return m_ItemId; }
			set { m_ItemId = value; }
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public Collection()
		{
		}

		/// <summary>
		/// 获取所有字段值
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public void GetAll(string _id, DbOperHandler doh)
		{
			// The handler is shared between calls, so it is reset before a new SqlCmd is assigned
			// to it.
			doh.Reset();
			// The id goes through Validator.StrToInt with default 0 and is appended as a number;
			// for example, "12" gives the condition id=12.
			doh.SqlCmd = "select * from [Jbsite_Collection] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			// With no matching row nothing is assigned, so the object keeps its earlier values,
			// including Id.
			if (dt.Rows.Count > 0)
			{
				// Only the first row is read; the id is expected to pick out a single row.
				DataRow dr = dt.Rows[0];
				// Id takes the caller's text, not the converted number, so its form may differ
				// from the id used in the query.
				Id = _id;
				Title = dr["Title"].ToString();
				Content = dr["Content"].ToString();
				PhotoUrl = dr["PhotoUrl"].ToString();
				// A DBNull column turns into an empty string through ToString before it reaches
				// StrToInt.
				IsImg = Validator.StrToInt(dr["IsImg"].ToString(),0);
				Img = dr["Img"].ToString();
				ItemId = Validator.StrToInt(dr["ItemId"].ToString(),0);
			}
		}
		
		/// <summary>
		/// 获取标题
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetTitle(string _id, DbOperHandler doh)
		{
			// Same reset, query and read sequence as GetAll, but for one column. The value is
			// returned and the Title property is left untouched.
			doh.Reset();
			doh.SqlCmd = "select Title from [Jbsite_Collection] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Title"].ToString();
			}
			// A missing row, an empty title and a null title all come back as an empty string.
			return string.Empty;
		}
		
		/// <summary>
		/// 获取内容
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetContent(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Content from [Jbsite_Collection] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Content"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取标题图片
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetPhotoUrl(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select PhotoUrl from [Jbsite_Collection] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["PhotoUrl"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取是否有图片
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetIsImg(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select IsImg from [Jbsite_Collection] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Returns 0 both when no row matches and when the stored value converts to 0.
				return Validator.StrToInt(dt.Rows[0]["IsImg"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取远程图片(逗号分隔)
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetImg(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Img from [Jbsite_Collection] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Img"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取信息编号
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetItemId(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ItemId from [Jbsite_Collection] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Same conversion as GetIsImg, so a missing row and a stored 0 look the same to
				// the caller.
				return Validator.StrToInt(dt.Rows[0]["ItemId"].ToString(),0);
			}
			return 0;
		}
	}
}
