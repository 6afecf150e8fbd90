/*
 * Mirrors one row of the Jbsite_Comment table and reads it back through a DbOperHandler passed in
 * by the caller. GetAll fills every property from a single select * query. Each Get method issues
 * a separate query for one column and returns that value without storing it on the object. Every
 * method resets the handler before assigning SqlCmd, so the same handler can serve several calls
 * in a row. Integer columns go through Validator.StrToInt and the date through
 * Validator.StrToDate, with 0 or the current time as defaults.
 */
using System;
using System.Data;
using Jalronia.Common;
using IxraRen.DBUtility;

namespace IxraRen.DataObject
{
	/// <summary>
	/// 评论类
	/// </summary>
	public class Comment
	{
		/// <summary>
		/// String id. GetAll overwrites it with the caller's text, which may differ in form from
		/// the integer used in the query.
		/// </summary>
		private string m_Id = "0";	///<summary>编号</summary>
		/// <summary>
		/// These three integer ids are plain columns here; nothing in this class looks them up in
		/// other tables.
		/// </summary>
		private int m_ChannelId;	///<summary>模型编号</summary>
		private int m_ClassId;	///<summary>栏目编号</summary>
		private int m_CId;	///<summary>信息编号</summary>
		private int m_UserId;	///<summary>用户编号</summary>
		/// <summary>
		/// Set to the time the object is constructed. It keeps that value unless GetAll finds a
		/// row.
		/// </summary>
		private DateTime m_AddDate = DateTime.Now;	///<summary>添加日期</summary>
		private string m_Content = string.Empty;	///<summary>评论内容</summary>
		private string m_IP = string.Empty;	///<summary>IP</summary>
		private string m_UserName = string.Empty;	///<summary>用户名</summary>
		/// <summary>
		/// Read with StrToInt and default 0, so a missing or unconvertible value lands on 0.
		/// </summary>
		private int m_IsPass;	///<summary>是否通过审核(0:未审核;1:已审核)</summary>

		///<summary>编号</summary>
		public string Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		///<summary>模型编号</summary>
		public int ChannelId
		{
			get { return m_ChannelId; }
			set { m_ChannelId = value; }
		}
		///<summary>栏目编号</summary>
		public int ClassId
		{
			get { return m_ClassId; }
			set { m_ClassId = value; }
		}
		///<summary>信息编号</summary>
		public int CId
		{
			get { return m_CId; }
			set { m_CId = value; }
		}
		///<summary>用户编号</summary>
		public int UserId
		{
			get { return m_UserId; }
			set { m_UserId = value; }
		}
		///<summary>添加日期</summary>
		public DateTime AddDate
		{
			get { return m_AddDate; }
			set { m_AddDate = value; }
		}
		///<summary>评论内容</summary>
		public string Content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}
		///<summary>IP</summary>
		public string IP
		{
			get { return m_IP; }
			set { m_IP = value; }
		}
		///<summary>用户名</summary>
		public string UserName
		{
			get { return m_UserName; }
			set { m_UserName = value; }
		}
		///<summary>是否通过审核(0:未审核;1:已审核)</summary>
		public int IsPass
		{
			get { return m_IsPass; }
			set { m_IsPass = value; }
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public Comment()
		{
		}

		/// <summary>
		/// 获取所有字段值
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public void GetAll(string _id, DbOperHandler doh)
		{
			// The handler is reset first because it is shared and SqlCmd is assigned anew below.
			doh.Reset();
			// The id is converted by Validator.StrToInt (default 0) before concatenation; "5"
			// yields where id=5.
			doh.SqlCmd = "select * from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			// No row means no assignment at all, so values from an earlier load or the constructor
			// defaults stay in place.
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				// Id takes the caller's string, not the converted number.
				Id = _id;
				ChannelId = Validator.StrToInt(dr["ChannelId"].ToString(),0);
				ClassId = Validator.StrToInt(dr["ClassId"].ToString(),0);
				CId = Validator.StrToInt(dr["CId"].ToString(),0);
				UserId = Validator.StrToInt(dr["UserId"].ToString(),0);
				// A DBNull AddDate becomes an empty string before StrToDate, which is given
				// DateTime.Now as its default.
				AddDate = Validator.StrToDate(dr["AddDate"].ToString(),DateTime.Now);
				Content = dr["Content"].ToString();
				IP = dr["IP"].ToString();
				UserName = dr["UserName"].ToString();
				// Last column read; all columns of the row are now copied onto the object.
				IsPass = Validator.StrToInt(dr["IsPass"].ToString(),0);
			}
		}
		
		/// <summary>
		/// 获取模型编号
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetChannelId(string _id, DbOperHandler doh)
		{
			// Same reset, query and read steps as GetAll, for the ChannelId column only. The value
			// is returned and the property is not updated.
			doh.Reset();
			doh.SqlCmd = "select ChannelId from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return Validator.StrToInt(dt.Rows[0]["ChannelId"].ToString(),0);
			}
			// 0 is returned both for a missing row and for a stored 0.
			return 0;
		}
		
		/// <summary>
		/// 获取栏目编号
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetClassId(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ClassId from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return Validator.StrToInt(dt.Rows[0]["ClassId"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取信息编号
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetCId(string _id, DbOperHandler doh)
		{
			doh.Reset();
			// CId is selected from Jbsite_Comment here; the value belongs to this comment row.
			doh.SqlCmd = "select CId from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return Validator.StrToInt(dt.Rows[0]["CId"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取用户编号
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetUserId(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select UserId from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return Validator.StrToInt(dt.Rows[0]["UserId"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取添加日期
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public DateTime GetAddDate(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select AddDate from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// StrToDate is given the current time as its default, matching the no-row fallback
				// below.
				return Validator.StrToDate(dt.Rows[0]["AddDate"].ToString(),DateTime.Now);
			}
			// Callers cannot tell a missing row from a comment dated now, because both paths
			// return the current time.
			return System.DateTime.Now;
		}
		
		/// <summary>
		/// 获取评论内容
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetContent(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Content from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Returned as stored; a DBNull content becomes an empty string through ToString.
				return dt.Rows[0]["Content"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取IP
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetIP(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select IP from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Returns the IP column text as stored; no parsing happens.
				return dt.Rows[0]["IP"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取用户名
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetUserName(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select UserName from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["UserName"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取是否通过审核(0:未审核;1:已审核)
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetIsPass(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select IsPass from [Jbsite_Comment] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Follows the same conversion as GetAll, so an unconvertible value also reads as
				// 0.
				return Validator.StrToInt(dt.Rows[0]["IsPass"].ToString(),0);
			}
			return 0;
		}
	}
}
