/*
 * Reads records from the Jbsite_Placard table by id through a DbOperHandler that the caller
 * supplies, and never writes. GetAll fills all five properties from one query. Each Get method
 * runs its own single-column query for the same id and returns the value instead of storing it.
 * Every method resets the handler first and converts the id with Validator.StrToInt before putting
 * it into the SQL text, so each call stands alone and the methods can run in any order.
 */
using System;
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
    /// <summary>
    /// 公告对象
    /// </summary>
    public class Placard
    {
        #region 对象成员定义
        private string m_Id="0";
        private int m_ChannelId;
        private string m_Title=string.Empty;
        private string m_Content=string.Empty;
        /// <summary>
        /// Defaults to construction time. GetAll also falls back to the current time when the
        /// stored AddTime does not convert.
        /// </summary>
        private DateTime m_AddTime=System.DateTime.Now;
        #endregion

        #region 对象属性
        /// <summary>
        /// 获取或设置公告ID
        /// </summary>
        public string Id
        {
            get{return m_Id;}
            set{m_Id=value;}
        }

        /// <summary>
        /// 获取或设置公告栏目ID
        /// </summary>
        public int ChannelId
        {
            get{return m_ChannelId;}
            set{m_ChannelId=value;}
        }

        /// <summary>
        /// 获取或设置公告标题
        /// </summary>
        public string Title
        {
            get{return m_Title;}
            set{m_Title=value;}
        }

        /// <summary>
        /// 获取或设置公告内容
        /// </summary>
        public string Content
        {
            get{return m_Content;}
            set{m_Content=value;}
        }

        /// <summary>
        /// 获取或设置公告发布日期
        /// </summary>
        public DateTime AddTime
        {
            get{return m_AddTime;}
            set{m_AddTime=value;}
        }
        #endregion

        #region 构造函数
        public Placard()
        {
        }
        #endregion

        #region GetAll
        /// <summary>
        /// 获取公告详细信息
        /// </summary>
        /// <param name="_id">公告ID</param>
        /// <param name="doh">DA句柄</param>
        public void GetAll(string _id,DbOperHandler doh)
        {
            doh.Reset();
            // Only the first row of the result is used.
            doh.SqlCmd="select * from [Jbsite_Placard] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            // When no row matches, every property is left as it was, Id included.
            if(dt.Rows.Count>0)
            {
                DataRow dr=dt.Rows[0];
                // Id keeps the caller's string, not the converted integer used in the query.
                this.Id=_id;
                this.ChannelId=Validator.StrToInt(dr["ChannelId"].ToString(),0);
                this.Title=dr["Title"].ToString();
                this.Content=dr["Content"].ToString();
                this.AddTime=Validator.StrToDate(dr["AddTime"].ToString(),System.DateTime.Now);
            }
        }
        #endregion

        #region GetChannelID
        /// <summary>
        /// 获取栏目ID
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public int GetChannelId(string _id,DbOperHandler doh)
        {
            // Returns 0 both when no row matches and when the stored value does not convert, so a
            // result of 0 cannot tell the two cases apart.
            doh.Reset();
            doh.SqlCmd="select ChannelId from [Jbsite_Placard] where id="+Validator.StrToInt(_id,0);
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
            doh.SqlCmd="select Title from [Jbsite_Placard] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            // A matching row with a database null Title also yields an empty string, because
            // DBNull.ToString returns empty.
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0]["Title"].ToString();
            }
            // A missing row gives an empty string, the same result as an empty Title.
            return string.Empty;
        }
        #endregion

        #region GetContent
        /// <summary>
        /// 获取内容
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public string GetContent(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select Content from [Jbsite_Placard] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0]["Content"].ToString();
            }
            // Same fallback as GetTitle: a missing row and an empty Content both return an empty
            // string.
            return string.Empty;
        }
        #endregion

        #region GetAddTime
        /// <summary>
        /// 获取发布时间
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="doh"></param>
        /// <returns></returns>
        public DateTime GetAddTime(string _id,DbOperHandler doh)
        {
            doh.Reset();
            doh.SqlCmd="select AddTime from [Jbsite_Placard] where id="+Validator.StrToInt(_id,0);
            DataTable dt=doh.GetDataTable();
            if(dt.Rows.Count>0)
            {
                // A stored value that does not convert falls back to the current time.
                return Validator.StrToDate(dt.Rows[0]["AddTime"].ToString(),System.DateTime.Now);
            }
            // With no matching row the current time is returned, so a miss looks the same as a
            // record added just now.
            return System.DateTime.Now;
        }
        #endregion
    }
}
