/*
 * Reads records from the Jbsite_Source table by id through a DbOperHandler that the caller
 * supplies, and never writes. Each record holds a channel id, a title and a URL. GetAll fills all
 * four properties from one query. GetChannelId, GetTitle and GetUrl each run their own
 * single-column query and return the value without storing it. Every method resets the handler
 * first and converts the id with Validator.StrToInt before building the SQL, so each call stands
 * alone.
 */
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
    /// <summary>
    /// 文章来源对象
    /// </summary>
    public class Source
    {
        #region 对象成员定义
        private string m_Id="0";
        private int m_ChannelId;
        private string m_Title=string.Empty;
        private string m_Url=string.Empty;
        #endregion

        #region 对象属性
        /// <summary>
        /// 获取或设置文章来源编号
        /// </summary>
        public string Id
        {
            get{return m_Id;}
            set{m_Id=value;}
        }

        /// <summary>
        /// 获取或设置文章来源栏目ID
        /// </summary>
        public int ChannelId
        {
            get{return m_ChannelId;}
            set{m_ChannelId=value;}
        }

        /// <summary>
        /// 获取或设置文章来源名称
        /// </summary>
        public string Title
        {
            get{return m_Title;}
            set{m_Title=value;}
        }

        /// <summary>
        /// 获取或设置文章来源网址
        /// </summary>
        public string Url
        {
            get{return m_Url;}
            set{m_Url=value;}
        }
        #endregion

        #region 构造函数
        public Source()
        {
        }
        #endregion

        #region GetAll
        /// <summary>
        /// 获取来源详细信息
        /// </summary>
        /// <param name="_id">来源ID</param>
        /// <param name="doh">DA句柄</param>
        public void GetAll(string _id,DbOperHandler doh)
        {
            doh.Reset();
            // Only the first matching row is used.
            doh.SqlCmd="select * from [Jbsite_Source] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            // When no row matches, every property is left as it was, Id included.
            if(dt.Rows.Count>0)
            {
                DataRow dr=dt.Rows[0];
                // Id keeps the caller's string, not the converted integer used in the query.
                this.Id=_id;
                // ChannelId goes through Validator with fallback 0, while Title and Url are copied
                // as text, and a database null becomes an empty string.
                this.ChannelId=Validator.StrToInt(dr["ChannelId"].ToString(),0);
                this.Title=dr["Title"].ToString();
                this.Url=dr["Url"].ToString();
            }
        }
        #endregion

        #region  GetChannelId
        /// <summary>
        /// 获取栏目ID
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public int GetChannelId(string _id,DbOperHandler doh)
        {
            // Returns 0 both for a missing row and for a stored value that does not convert, so a
            // result of 0 cannot separate the two cases.
            doh.Reset();
            doh.SqlCmd="select ChannelId from [Jbsite_Source] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                return Validator.StrToInt(dt.Rows[0]["ChannelId"].ToString(),0);
            }
            return 0;
        }
        #endregion

        #region GetTitle
        /// <summary>
        /// 获取标题
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public string GetTitle(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select Title from [Jbsite_Source] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0]["Title"].ToString();
            }
            // A missing row and an empty Title both give an empty string.
            return string.Empty;
        }
        #endregion

        #region 获取Url
        /// <summary>
        /// 获取Url
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public string GetUrl(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select Url from [Jbsite_Source] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                // A database null Url also comes back as an empty string, because DBNull.ToString
                // returns empty.
                return dt.Rows[0]["Url"].ToString();
            }
            // Same fallback as GetTitle: a missing row gives an empty string.
            return string.Empty;
        }
        #endregion
    }
}
