/*
 * Reads rows of the Rennovex_Master table by numeric id. GetAll copies every column into this
 * object's properties, converting Regtime and LastTime through Validator.StrToDate and State
 * through Validator.StrToInt. It leaves the object unchanged when no row matches. The eleven Get
 * methods each run their own query for a single column and return it without reading or writing
 * the instance. Each of those calls costs one round trip through the caller's DbOperHandler.
 */
using System;
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	public class Master
	{
        /// <summary>
        /// After GetAll this holds the caller's raw text, not SafeId's normalised form, so loading
        /// " 5" queries row 5 but keeps " 5" here.
        /// </summary>
        private string m_Id="0";
        private string m_Name=string.Empty;
        private string m_UserFolder=string.Empty;
        private string m_Password=string.Empty;
        /// <summary>
        /// Both date fields start at construction time and keep it when GetAll finds no row, so
        /// Regtime and LastTime of an unloaded instance equal its creation time.
        /// </summary>
        private DateTime m_Regtime=DateTime.Now;
        private string m_Question=string.Empty;
        private string m_Answer=string.Empty;
        private string m_Setting=string.Empty;		
        private DateTime m_LastTime=DateTime.Now;
        private string m_LastIP=string.Empty;
        private string m_Cookiess=string.Empty ;
        private int m_State=0;

		public Master()
		{
		}
		/// <summary>
		/// Turns the id into the decimal text of a long before it is appended to the SQL. "42"
		/// stays "42" and "+42" becomes "42", while null, empty or non-numeric text becomes "0".
		/// </summary>
		private static string SafeId(string _id)
		{
			long id;
			return long.TryParse(_id,out id)?id.ToString():"0";
		}
		/// <summary>
		/// A matching row overwrites all twelve properties in one pass. If a named column is absent
		/// from the result, the DataRow indexer throws and the properties assigned before it are
		/// already changed.
		/// </summary>
		public void GetAll(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select * from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				this.Id=_id;
				this.Name=dr["Name"].ToString();
				this.UserFolder=dr["UserFolder"].ToString();
				this.Password=dr["Password"].ToString();
				// Dates are read as text and given to Validator.StrToDate with DateTime.Now as the
				// second argument, the same value the date getters return when no row matches.
				this.Regtime=Validator.StrToDate(dr["Regtime"].ToString(),DateTime.Now);
				this.Question=dr["Question"].ToString();
				this.Answer=dr["Answer"].ToString();
				this.Setting=dr["Setting"].ToString();
				this.LastTime=Validator.StrToDate(dr["LastTime"].ToString(),DateTime.Now);
				this.LastIP=dr["LastIP"].ToString();
				this.Cookiess=dr["Cookiess"].ToString();
				// State is read as text and converted with 0 as the second argument; a null column
				// arrives as an empty string.
				this.State=Validator.StrToInt(dr["State"].ToString(),0);
			}
		}
		/// <summary>
		/// Like the other string getters, this returns an empty string for a missing row and for a
		/// null column alike, since DBNull.ToString gives empty text.
		/// </summary>
		public string GetName(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Name from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Name"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		public string GetUserFolder(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select UserFolder from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["UserFolder"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns the column's text exactly as stored; nothing here transforms or compares it.
		/// </summary>
		public string GetPassword(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Password from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Password"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// A missing row yields DateTime.Now at the time of the call, which differs from call to
		/// call, unlike the fixed empty or zero results of the string and int getters.
		/// </summary>
		public DateTime GetRegtime(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Regtime from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return Validator.StrToDate(dr["Regtime"].ToString(),DateTime.Now);
			}
			else
			{
				return DateTime.Now;
			}
		}
		public string GetQuestion(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Question from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Question"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		public string GetAnswer(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Answer from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Answer"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		public string GetSetting(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Setting from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Setting"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		public DateTime GetLastTime(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select LastTime from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return Validator.StrToDate(dr["LastTime"].ToString(),DateTime.Now);
			}
			else
			{
				return DateTime.Now;
			}
		}
		public string GetLastIP(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select LastIP from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["LastIP"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		public string GetCookiess(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select Cookiess from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return dr["Cookiess"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns 0 for a missing row, the same value an unloaded instance holds in State.
		/// </summary>
		public int GetState(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select State from [Rennovex_Master] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return Validator.StrToInt(dr["State"].ToString(),0);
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
        public string Name
        {
            set{ m_Name=value; }
            get{ return m_Name; }
        }
        public string UserFolder
        {
            set{ m_UserFolder=value; }
            get{ return m_UserFolder; }
        }
        public string Password
        {
            set{ m_Password=value; }
            get{ return m_Password; }
        }
        public DateTime Regtime
        {
            set{ m_Regtime=value; }
            get{ return m_Regtime; }
        }
        public string Question
        {
            set{ m_Question=value; }
            get{ return m_Question; }
        }
        public string Answer
        {
            set{ m_Answer=value; }
            get{ return m_Answer; }
        }
        public string Setting
        {
            set{ m_Setting=value; }
            get{ return m_Setting; }
        }
        public DateTime LastTime
        {
            set{ m_LastTime=value; }
            get{ return m_LastTime; }
        }
        public string LastIP
        {
            set{ m_LastIP=value; }
            get{ return m_LastIP; }
        }

		public string Cookiess
		{
			set{m_Cookiess=value;}
			get{return m_Cookiess;}
		}

		public int State
		{
			set{m_State=value;}
			get{return m_State;}
		}
		#endregion
	}
}
