/*
 * Maps a row of the Jbsite_Tag table and loads it through a DbOperHandler from the caller. GetAll
 * fills all four properties from one query, and each Get method fetches one column and returns it
 * without storing it. InsertTag works the other way: it splits a comma-separated tag string and,
 * for each piece, adds a row only when no row with that title and channel exists. Each step resets
 * the shared handler before setting up its own query, condition or field list.
 */
using System;
using System.Data;
using Jalronia.Common;
using IxraRen.DBUtility;

namespace IxraRen.DataObject
{
	/// <summary>
	/// 标签类
	/// </summary>
	public class Tag
	{
		private string m_Id = "0";	///<summary>编号</summary>
		private int m_ChannelId;	///<summary>模型编号</summary>
		private string m_Title = string.Empty;	///<summary>标题</summary>
		/// <summary>
		/// Integer read via StrToInt with default 0. InsertTag always writes "0" for a new tag.
		/// </summary>
		private int m_ClickTimes;	///<summary>点击量</summary>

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
		///<summary>标题</summary>
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; }
		}
		///<summary>点击量</summary>
		public int ClickTimes
		{
			get { return m_ClickTimes; }
			set { m_ClickTimes = value; }
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public Tag()
		{
		}

		/// <summary>
		/// 获取所有字段值
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public void GetAll(string _id, DbOperHandler doh)
		{
			// Reset comes first so that no command state from an earlier call carries over into
			// this query.
			doh.Reset();
			doh.SqlCmd = "select * from [Jbsite_Tag] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				// Id takes the caller's text. If no row matches, this line is skipped and Id keeps
				// its old value.
				Id = _id;
				ChannelId = Validator.StrToInt(dr["ChannelId"].ToString(),0);
				Title = dr["Title"].ToString();
				ClickTimes = Validator.StrToInt(dr["ClickTimes"].ToString(),0);
			}
		}
		
		/// <summary>
		/// 获取模型编号
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetChannelId(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ChannelId from [Jbsite_Tag] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return Validator.StrToInt(dt.Rows[0]["ChannelId"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 获取标题
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public string GetTitle(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Title from [Jbsite_Tag] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Title"].ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 获取点击量
		/// </summary>
		/// <param name="_id">字段编号</param>
		/// <param name="doh">数据库操作对象</param>
		public int GetClickTimes(string _id, DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ClickTimes from [Jbsite_Tag] where id=" + Validator.StrToInt(_id, 0);
			DataTable dt = doh.GetDataTable();
			if (dt.Rows.Count > 0)
			{
				// 0 comes back for a missing row as well as for a tag with no clicks.
				return Validator.StrToInt(dt.Rows[0]["ClickTimes"].ToString(),0);
			}
			return 0;
		}
		
		/// <summary>
		/// 插入Tag
		/// </summary>
		/// <param name="_channelID">模型编号</param>
		/// <param name="_tags">标签字段值，用逗号分隔</param>
		/// <param name="doh">数据库操作对象</param>
		public void InsertTag(string _channelID, string _tags, DbOperHandler doh)
		{
			// An empty string skips all work. A null _tags throws at this line because Length is
			// read on null.
			if (_tags.Length == 0)
			{
				return;
			}
			doh.Reset();
			// Split keeps empty entries and does not trim: "a,,b" yields "a", "", "b", and " b"
			// keeps its leading space.
			string[] arrItemTag = _tags.Split(',');
			for (int i = 0; i < arrItemTag.Length; i++)
			{
				// The handler is reset inside the loop so each tag's condition parameters start
				// from an empty set.
				doh.Reset();
				// Parameterised condition: the tag text is bound as @title instead of being
				// concatenated into SQL.
				doh.ConditionExpress = "title=@title and ChannelId=@channelid";
				doh.AddConditionParameter("@title", arrItemTag[i].ToString());
				doh.AddConditionParameter("@channelid", _channelID);
				// Existence is checked per tag and per channel, so the same title can exist once
				// for each ChannelId. A title repeated within _tags is checked again after the
				// first copy has been inserted.
				if (!doh.Exist("Jbsite_Tag"))
				{
					// The handler is reset again before switching from the condition used by Exist
					// to the field list used by Insert.
					doh.Reset();
					doh.AddFieldItem("Title", arrItemTag[i].ToString());
					// Every new tag starts with a click count of 0.
					doh.AddFieldItem("ClickTimes", "0");
					doh.AddFieldItem("ChannelId", _channelID);
					doh.Insert("Jbsite_Tag");
				}
			}
		}
	}
}
