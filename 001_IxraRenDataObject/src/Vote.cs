/*
 * Reads one row of the Jbsite_Vote table by numeric id: channel id, title, the VoteText and
 * VoteNum strings, the VoteTotal count and the Type and Lock integers. GetAll fills the instance
 * from one select * query. Each Get method runs its own single-column query on the reset
 * DbOperHandler and returns the value directly, or 0 or an empty string when the id matches
 * nothing. VoteText and VoteNum are held as whole strings, with no splitting or summing here.
 */
using System;
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	/// <summary>
	/// Vote 的摘要说明。
	/// </summary>
	public class Vote
	{
		
		public Vote()
		{
			
		}
		
		///<summary>
		///ID
		///</summary>
		private string m_Id = "0";
		/// <summary>
		///ID
		///</summary>
		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}

		///<summary>
		///栏目ID
		///</summary>
		private int m_ChannelId;
		/// <summary>
		///栏目ID
		///</summary>
		public int ChannelId
		{
			get
			{
				return m_ChannelId;
			}
			set
			{
				m_ChannelId = value;
			}
		}

		///<summary>
		///标题
		///</summary>
		private string m_Title = string.Empty;
		/// <summary>
		///标题
		///</summary>
		public string Title
		{
			get
			{
				return m_Title;
			}
			set
			{
				m_Title = value;
			}
		}

		///<summary>
		///选项文本
		///</summary>
		private string m_VoteText = string.Empty;
		/// <summary>
		///选项文本
		///</summary>
		public string VoteText
		{
			get
			{
				return m_VoteText;
			}
			set
			{
				m_VoteText = value;
			}
		}

		///<summary>
		///选项统计
		///</summary>
		private string m_VoteNum = string.Empty;
		/// <summary>
		///选项统计
		///</summary>
		public string VoteNum
		{
			// VoteNum is held as a string, unlike VoteTotal, and nothing here checks that the two
			// agree.
			get
			{
				return m_VoteNum;
			}
			set
			{
				m_VoteNum = value;
			}
		}

		///<summary>
		///总投票数
		///</summary>
		private int m_VoteTotal;
		/// <summary>
		///总投票数
		///</summary>
		public int VoteTotal
		{
			get
			{
				return m_VoteTotal;
			}
			set
			{
				m_VoteTotal = value;
			}
		}

		///<summary>
		///类型
		///</summary>
		private int m_Type;
		/// <summary>
		///类型
		///</summary>
		public int Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
			}
		}

		///<summary>
		///状态
		///</summary>
		private int m_Lock;
		/// <summary>
		///状态
		///</summary>
		public int Lock
		{
			get
			{
				return m_Lock;
			}
			set
			{
				m_Lock = value;
			}
		}


		/* 直接成员读取方法 */
		/// <summary>
		///读取类全部属性成员的值
		///根据字段名只读
		///</summary>
		public void GetAll(string _id, DbOperHandler doh)
		{
			
			// The caller's handler is reused, so it is reset before this command is set.
			doh.Reset();
			// StrToInt turns the id into an int before concatenation, so the SQL text contains
			// only an integer literal.
			doh.SqlCmd = "select * from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			// If no row matches, nothing is assigned and the instance keeps its earlier values,
			// including Id.
			if(dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				// Id takes the caller's string unchanged, not the parsed integer.
				Id = _id;
				ChannelId = Jalronia.Common.Validator.StrToInt(dr["ChannelId"].ToString(),0);
				Title = dr["Title"].ToString();
				VoteText = dr["VoteText"].ToString();
				// VoteNum is copied as text without conversion, while VoteTotal beside it goes
				// through StrToInt.
				VoteNum = dr["VoteNum"].ToString();
				VoteTotal = Jalronia.Common.Validator.StrToInt(dr["VoteTotal"].ToString(),0);
				// Within this class Type is the int property, so this assigns the property rather
				// than naming System.Type.
				Type = Jalronia.Common.Validator.StrToInt(dr["Type"].ToString(),0);
				Lock = Jalronia.Common.Validator.StrToInt(dr["Lock"].ToString(),0);
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetChannelId(string _id, DbOperHandler doh)
		{
			
			// Each getter runs its own query; reading several columns of one vote takes fewer
			// round trips through GetAll.
			doh.Reset();
			doh.SqlCmd = "select ChannelId from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["ChannelId"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetTitle(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Title from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["Title"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetVoteText(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select VoteText from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["VoteText"].ToString();
			}
			else
			{
				// An empty string is returned for a missing row as well as for empty or null
				// option text.
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public string GetVoteNum(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select VoteNum from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return dt.Rows[0]["VoteNum"].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetVoteTotal(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select VoteTotal from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["VoteTotal"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetType(string _id, DbOperHandler doh)
		{
			
			// Two parameters make this an overload of object.GetType(), so a no-argument GetType()
			// call on a Vote still returns its runtime type.
			doh.Reset();
			doh.SqlCmd = "select Type from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["Type"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		///读取指定者属性的值
		///</summary>
		public int GetLock(string _id, DbOperHandler doh)
		{
			
			doh.Reset();
			doh.SqlCmd = "select Lock from [Jbsite_Vote] where id="+Jalronia.Common.Validator.StrToInt(_id,0);			
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count > 0)
			{
				// Lock is returned as the stored integer, and a missing row also gives 0.
				return Jalronia.Common.Validator.StrToInt(dt.Rows[0]["Lock"].ToString(),0);
			}
			else
			{
				return 0;
			}
		}
	}
}
