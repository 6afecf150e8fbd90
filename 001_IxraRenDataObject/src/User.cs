/*
 * Holds one row of the Jbsite_User table and reads it through a DbOperHandler supplied by the
 * caller. GetAll runs one select * for the given id and copies every column into the matching
 * property. Each Get method queries a single column and returns it directly, leaving the
 * properties alone. All methods reset the handler, assign SqlCmd and call GetDataTable, so the
 * handler can be shared across calls in any order. Text columns default to an empty string,
 * integer columns go through Validator.StrToInt with 0, and the two date columns go through
 * Validator.StrToDate with the current time.
 */
using System;
using System.Data;
using Jalronia.Common;
using IxraRen.DBUtility;

namespace IxraRen.DataObject
{
	/// <summary>
	/// 用户类
	/// </summary>
	public class User
	{
		/// <summary>
		/// String id. GetAll stores the caller's text here, while the query uses the converted
		/// integer.
		/// </summary>
		private string m_Id = "0";	///<summary>编号</summary>
		private string m_UserName = string.Empty;	///<summary>用户名</summary>
		/// <summary>
		/// Holds the UserPass column exactly as read; nothing in this class transforms it.
		/// </summary>
		private string m_UserPass = string.Empty;	///<summary>密码</summary>
		private string m_Question = string.Empty;	///<summary>密码提示问题</summary>
		private string m_Answer = string.Empty;	///<summary>密码提示答案</summary>
		/// <summary>
		/// Integer read through StrToInt with default 0. The meaning of each value is not defined
		/// in this class.
		/// </summary>
		private int m_Sex;	///<summary>性别</summary>
		private string m_Email = string.Empty;	///<summary>电子邮件</summary>
		/// <summary>
		/// The matching column is named Group, which GetGroup brackets in its SQL.
		/// </summary>
		private int m_Group;	///<summary>分组</summary>
		/// <summary>
		/// Read with StrToInt and default 0, so a missing or unconvertible state lands on 0.
		/// </summary>
		private int m_State;	///<summary>状态(0禁用;1正常)</summary>
		/// <summary>
		/// Stored as plain text from the Cookies column; nothing here parses it.
		/// </summary>
		private string m_Cookies = string.Empty;	///<summary>Cookies</summary>
		/// <summary>
		/// Defaults to the construction time and keeps it unless GetAll finds a row.
		/// </summary>
		private DateTime m_RegTime = DateTime.Now;	///<summary>注册时间</summary>
		private string m_RegIp = string.Empty;	///<summary>注册IP</summary>
		/// <summary>
		/// Same construction-time default as RegTime.
		/// </summary>
		private DateTime m_LastTime = DateTime.Now;	///<summary>最后登录时间</summary>
		private string m_LastIp = string.Empty;	///<summary>最后登录IP</summary>
		private string m_HomePage = string.Empty;	///<summary>个人主页</summary>
		private string m_TrueName = string.Empty;	///<summary>真实名字</summary>
		private string m_QQ = string.Empty;	///<summary>QQ</summary>
		private string m_ICQ = string.Empty;	///<summary>ICQ</summary>
		private string m_MSN = string.Empty;	///<summary>MSN</summary>
		/// <summary>
		/// Kept as text, not as DateTime, so no date parsing is applied to it.
		/// </summary>
		private string m_BirthDay = string.Empty;	///<summary>生日</summary>
		private string m_ComeFrom = string.Empty;	///<summary>所在地</summary>
		/// <summary>
		/// Integer count read through StrToInt with 0 as the default.
		/// </summary>
		private int m_Login;	///<summary>登录次数</summary>

		///<summary>编号</summary>
		public string Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		///<summary>用户名</summary>
		public string UserName
		{
			get { return m_UserName; }
			set { m_UserName = value; }
		}
		///<summary>密码</summary>
		public string UserPass
		{
			get { return m_UserPass; }
			set { m_UserPass = value; }
		}
		///<summary>密码提示问题</summary>
		public string Question
		{
			get { return m_Question; }
			set { m_Question = value; }
		}
		///<summary>密码提示答案</summary>
		public string Answer
		{
			get { return m_Answer; }
			set { m_Answer = value; }
		}
		///<summary>性别</summary>
		public int Sex
		{
			get { return m_Sex; }
			set { m_Sex = value; }
		}
		///<summary>电子邮件</summary>
		public string Email
		{
			get { return m_Email; }
			set { m_Email = value; }
		}
		///<summary>分组</summary>
		public int Group
		{
			get { return m_Group; }
			set { m_Group = value; }
		}
		///<summary>状态(0禁用;1正常)</summary>
		public int State
		{
			get { return m_State; }
			set { m_State = value; }
		}
		///<summary>Cookies</summary>
		public string Cookies
		{
			get { return m_Cookies; }
			set { m_Cookies = value; }
		}
		///<summary>注册时间</summary>
		public DateTime RegTime
		{
			get { return m_RegTime; }
			set { m_RegTime = value; }
		}
		///<summary>注册IP</summary>
		public string RegIp
		{
			get { return m_RegIp; }
			set { m_RegIp = value; }
		}
		///<summary>最后登录时间</summary>
		public DateTime LastTime
		{
			get { return m_LastTime; }
			set { m_LastTime = value; }
		}
		///<summary>最后登录IP</summary>
		public string LastIp
		{
			get { return m_LastIp; }
			set { m_LastIp = value; }
		}
		///<summary>个人主页</summary>
		public string HomePage
		{
			get { return m_HomePage; }
			set { m_HomePage = value; }
		}
		///<summary>真实名字</summary>
		public string TrueName
		{
			get { return m_TrueName; }
			set { m_TrueName = value; }
		}
		///<summary>QQ</summary>
		public string QQ
		{
			get { return m_QQ; }
			set { m_QQ = value; }
		}
		///<summary>ICQ</summary>
		public string ICQ
		{
			get { return m_ICQ; }
			set { m_ICQ = value; }
		}
		///<summary>MSN</summary>
		public string MSN
		{
			get { return m_MSN; }
			set { m_MSN = value; }
		}
		///<summary>生日</summary>
		public string BirthDay
		{
			get { return m_BirthDay; }
			set { m_BirthDay = value; }
		}
		///<summary>所在地</summary>
		public string ComeFrom
		{
			get { return m_ComeFrom; }
			set { m_ComeFrom = value; }
		}
		///<summary>登录次数</summary>
		public int Login
		{
			get { return m_Login; }
			set { m_Login = value; }
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public User()
		{
		}

		/// <summary>
		/// 获取所有字段值
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public void GetAll(string _id, DbOperHandler doh)
		{
			// The shared handler is reset before its SqlCmd is replaced with this query.
			doh.Reset();
			// The id passes through Validator.StrToInt (default 0) before concatenation; "42"
			// gives where id=42.
			doh.SqlCmd = "select * from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			// With no row, none of the assignments run and every property keeps its previous
			// value.
			if (dt.Rows.Count > 0)
			{
				// Only the first row is used; id is expected to match one row.
				DataRow dr = dt.Rows[0];
				// Id takes the caller's string as given, not the converted number.
				Id = _id;
				UserName = dr["UserName"].ToString();
				UserPass = dr["UserPass"].ToString();
				Question = dr["Question"].ToString();
				Answer = dr["Answer"].ToString();
				Sex = Validator.StrToInt(dr["Sex"].ToString(),0);
				Email = dr["Email"].ToString();
				// Bracketing is only needed in SQL text; DataRow lookup uses the plain column name
				// Group.
				Group = Validator.StrToInt(dr["Group"].ToString(),0);
				State = Validator.StrToInt(dr["State"].ToString(),0);
				Cookies = dr["Cookies"].ToString();
				// A DBNull or unparsable RegTime becomes the current time through the StrToDate
				// default.
				RegTime = Validator.StrToDate(dr["RegTime"].ToString(),DateTime.Now);
				RegIp = dr["RegIp"].ToString();
				// LastTime uses the same current-time default as RegTime.
				LastTime = Validator.StrToDate(dr["LastTime"].ToString(),DateTime.Now);
				LastIp = dr["LastIp"].ToString();
				HomePage = dr["HomePage"].ToString();
				TrueName = dr["TrueName"].ToString();
				QQ = dr["QQ"].ToString();
				ICQ = dr["ICQ"].ToString();
				MSN = dr["MSN"].ToString();
				BirthDay = dr["BirthDay"].ToString();
				ComeFrom = dr["ComeFrom"].ToString();
				// Last assignment; after it the object holds the whole row.
				Login = Validator.StrToInt(dr["Login"].ToString(),0);
			}
		}
		
		/// <summary>
		/// 获取用户名
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetUserName(string _id, DbOperHandler doh)
		{
			// Same reset, query and read sequence as GetAll for one column. The value is returned
			// and UserName is not updated.
			doh.Reset();
			doh.SqlCmd = "select UserName from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["UserName"].ToString();
			}
			// Empty string covers a missing row as well as an empty or null UserName.
			return string.Empty;
		}
		
		/// <summary>
		/// 获取密码
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetUserPass(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select UserPass from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Returns the column as stored; comparison or hashing, if any, happens elsewhere.
				return dt.Rows[0]["UserPass"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取密码提示问题
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetQuestion(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Question from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Question"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取密码提示答案
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetAnswer(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Answer from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Answer"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取性别
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetSex(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Sex from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Converted with StrToInt and default 0, the same as in GetAll.
				return Validator.StrToInt(dt.Rows[0]["Sex"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取电子邮件
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetEmail(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Email from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Email"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取分组
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetGroup(string _id, DbOperHandler doh)
		{
			doh.Reset();
			// Group is a reserved word in SQL, so the column name is bracketed here to keep the
			// statement valid.
			doh.SqlCmd = "select [Group] from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// The DataTable column is named Group without brackets, matching the lookup in
				// GetAll.
				return Validator.StrToInt(dt.Rows[0]["Group"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取状态(0禁用;1正常)
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetState(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select State from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// 0 is returned both for a missing row and for a stored 0, so callers cannot tell
				// them apart.
				return Validator.StrToInt(dt.Rows[0]["State"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取Cookies
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetCookies(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Cookies from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Cookies"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取注册时间
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public DateTime GetRegTime(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select RegTime from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// The StrToDate default is the current time, so a null RegTime reads as now.
				return Validator.StrToDate(dt.Rows[0]["RegTime"].ToString(),DateTime.Now);
			}
			// The no-row fallback is also the current time, indistinguishable from a real
			// registration at this moment.
			return System.DateTime.Now;
		}
		
		/// <summary>
		/// 获取注册IP
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetRegIp(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select RegIp from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["RegIp"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取最后登录时间
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public DateTime GetLastTime(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select LastTime from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Same current-time default as GetRegTime.
				return Validator.StrToDate(dt.Rows[0]["LastTime"].ToString(),DateTime.Now);
			}
			// A missing row again yields DateTime.Now rather than a sentinel.
			return System.DateTime.Now;
		}
		
		/// <summary>
		/// 获取最后登录IP
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetLastIp(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select LastIp from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["LastIp"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取个人主页
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetHomePage(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select HomePage from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["HomePage"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取真实名字
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetTrueName(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select TrueName from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["TrueName"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取QQ
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetQQ(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select QQ from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// The contact columns (QQ, ICQ, MSN) are returned as plain text with an
				// empty-string fallback.
				return dt.Rows[0]["QQ"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取ICQ
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetICQ(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ICQ from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["ICQ"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取MSN
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetMSN(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select MSN from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["MSN"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取生日
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetBirthDay(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select BirthDay from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Returned as text, so any date format in the column passes through unchanged.
				return dt.Rows[0]["BirthDay"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取所在地
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetComeFrom(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ComeFrom from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Text column; a missing row and a null value both give an empty string.
				return dt.Rows[0]["ComeFrom"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取登录次数
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetLogin(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Login from [Jbsite_User] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// Login is converted with StrToInt and default 0, so a missing row reads as zero
				// logins.
				return Validator.StrToInt(dt.Rows[0]["Login"].ToString(),0);
			}
			return 0;
		}
	}
}
