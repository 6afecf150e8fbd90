/*
 * Reads template scheme records from the Jbsite_TempProject table by id through a DbOperHandler
 * that the caller supplies, and never writes. GetAll fills Title, Info, Dir and IsDefault from one
 * query. GetTitle, GetInfo, GetDir and GetIsDefault each run a single-column query and return the
 * value without storing it. Every method resets the handler first and converts the id with
 * Validator.StrToInt before building the SQL, so the methods can be called in any order.
 */
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
    /// <summary>
    /// 模板方案对象
    /// </summary>
    public class TempProject
    {
        #region 对象成员定义
        private string m_Id="0";
        private string m_Title=string.Empty;
        private string m_Info=string.Empty;
        private string m_Dir=string.Empty;
        /// <summary>
        /// Kept as an int, not a bool. Both GetAll and GetIsDefault use 0 as its fallback.
        /// </summary>
        private int m_IsDefault;
        #endregion

        #region 对象属性
        /// <summary>
        /// 获取或设置模板方案ID
        /// </summary>
        public string Id
        {
            get{return m_Id;}
            set{m_Id=value;}
        }

        /// <summary>
        /// 获取或设置模板方案名称
        /// </summary>
        public string Title
        {
            get{return m_Title;}
            set{m_Title=value;}
        }

        /// <summary>
        /// 获取或设置模板方案备注
        /// </summary>
        public string Info
        {
            get{return m_Info;}
            set{m_Info=value;}
        }

        /// <summary>
        /// 获取或设置模板方案存放目录
        /// </summary>
        public string Dir
        {
            get{return m_Dir;}
            set{m_Dir=value;}
        }

        /// <summary>
        /// 获取或设置模板方案是否为默认方案
        /// </summary>
        public int IsDefault
        {
            get{return m_IsDefault;}
            set{m_IsDefault=value;}
        }
        #endregion

        #region 构造函数
        public TempProject()
        {
        }
        #endregion

        #region GetAll
        /// <summary>
        /// 获取同一ID详细信息
        /// </summary>
        /// <param name="_id">方案ID</param>
        /// <param name="doh">DA句柄</param>
        public void GetAll(string _id,DbOperHandler doh)
        {
            doh.Reset();
            // Only the first row of the result is read.
            doh.SqlCmd="select * from [Jbsite_TempProject] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            // When no row matches, the object is left as it was, Id included.
            if(dt.Rows.Count>0)
            {
                DataRow dr=dt.Rows[0];
                // Id keeps the caller's string rather than the converted integer used in the
                // query.
                this.Id=_id;
                this.Title=dr["Title"].ToString();
                this.Info=dr["Info"].ToString();
                // Text columns are copied with ToString, so a database null becomes an empty
                // string.
                this.Dir=dr["Dir"].ToString();
                this.IsDefault=Validator.StrToInt(dr["IsDefault"].ToString(),0);
            }
        }
        #endregion

        #region 获取方案标题
        /// <summary>
        /// 获取方案标题
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public string GetTitle(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select Title from [Jbsite_TempProject] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0]["Title"].ToString();
            }
            // A missing row gives an empty string, the same result as an empty Title.
            return string.Empty;
        }
        #endregion

        #region 获取方案备注
        /// <summary>
        /// 获取方案备注
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public string GetInfo(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select Info from [Jbsite_TempProject] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0]["Info"].ToString();
            }
            // A missing row and an empty Info both return an empty string.
            return string.Empty;
        }
        #endregion

        #region 获取方案存放目录
        /// <summary>
        /// 获取方案存放目录
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public string GetDir(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select Dir from [Jbsite_TempProject] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0]["Dir"].ToString();
            }
            // An empty string is returned when no row matches.
            return string.Empty;
        }
        #endregion

        #region 获取状态
        /// <summary>
        /// 获取状态
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public int GetIsDefault(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select IsDefault from [Jbsite_TempProject] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                // The stored value is returned as an integer, or 0 when it does not convert.
                return Validator.StrToInt(dt.Rows[0]["IsDefault"].ToString(),0);
            }
            // A missing row also gives 0, so a miss reads the same as a stored 0.
            return 0;
        }
        #endregion
    }
}
