/*
 * Reads rows of the Rennovex_ForbidIP table, each holding a numeric StartIP to EndIP range plus an
 * ExpireDate. GetAll loads all three into this object. GetStartIP, GetEndIP and GetExpireDate each
 * issue a separate one-column query and return the value directly, leaving the instance untouched.
 * Ids pass through SafeId before reaching the SQL text, and each query uses the caller's
 * DbOperHandler in the order Reset, set SqlCmd, GetDataTable.
 */
using System;
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	public class ForbidIP
	{
        private string m_Id="0";
        /// <summary>
        /// The range bounds are double, as the float columns that hold them, so address numbers
        /// come back whole.
        /// </summary>
        private double m_StartIP=0;
        private double m_EndIP=0;
        /// <summary>
        /// Defaults to the moment the instance was constructed, and keeps that value if GetAll
        /// finds no row.
        /// </summary>
        private DateTime m_ExpireDate=DateTime.Now;

		public ForbidIP()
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
			doh.SqlCmd="select * from [Rennovex_ForbidIP] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			// With no matching row, none of the properties change.
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				this.Id=_id;
				// Convert.ToDouble throws on a DBNull or non-numeric value, unlike the Validator
				// calls elsewhere in this class, so a null StartIP or EndIP makes GetAll fail
				// partway through.
				this.StartIP=Convert.ToDouble(dr["StartIP"]);
				this.EndIP=Convert.ToDouble(dr["EndIP"]);
				this.ExpireDate=Validator.StrToDate(dr["ExpireDate"].ToString(),DateTime.Now);
			}
		}
		public double GetStartIP(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select StartIP from [Rennovex_ForbidIP] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return Convert.ToDouble(dr["StartIP"]);
			}
			else
			{
				return 0;
			}
		}
		public double GetEndIP(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select EndIP from [Rennovex_ForbidIP] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return Convert.ToDouble(dr["EndIP"]);
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// A missing row returns DateTime.Now, the same value passed to Validator.StrToDate as its
		/// second argument when the stored date is read.
		/// </summary>
		public DateTime GetExpireDate(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd="select ExpireDate from [Rennovex_ForbidIP] where id="+SafeId(_id);
			DataTable dt=doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				return Validator.StrToDate(dr["ExpireDate"].ToString(),DateTime.Now);
			}
			else
			{
				return DateTime.Now;
			}
		}
		#region 属性
        public string Id
        {
            set{ m_Id=value; }
            get{ return m_Id; }
        }
        public double StartIP
        {
            set{ m_StartIP=value; }
            get{ return m_StartIP; }
        }
        public double EndIP
        {
            set{ m_EndIP=value; }
            get{ return m_EndIP; }
        }
        public DateTime ExpireDate
        {
            set{ m_ExpireDate=value; }
            get{ return m_ExpireDate; }
        }
		#endregion
	}
}
