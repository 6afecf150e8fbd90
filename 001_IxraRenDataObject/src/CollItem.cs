/*
 * Maps one row of the Jbsite_CollItem table onto an object and reads that table through a
 * DbOperHandler the caller passes in. GetAll fills every property from a single select * query.
 * Each Get... method instead runs its own one-column query by id and returns the value without
 * touching the object's properties. Every query follows the same order: reset the handler, build
 * SqlCmd with the id converted by Validator.StrToInt(_id, 0), call GetDataTable, then read only
 * the first row. When no row matches, GetAll leaves the object unchanged, string getters return
 * string.Empty and integer getters return 0.
 */
using System.Data;
using IxraRen.DBUtility;
using Jalronia.Common;

namespace IxraRen.DataObject
{
	/// <summary>
	/// CollItem
	/// </summary>
	public class CollItem
	{
		#region Property
		/// <summary>
		/// Id starts as the text "0", not empty. GetAll later stores the caller's _id here exactly
		/// as passed, not the integer that was actually placed in the query.
		/// </summary>
		private string m_Id = "0";
		public string Id
		{
			get{ return m_Id; }
			set{ m_Id = value; } 
		}       
        		
		/// <summary>
		/// String properties start as string.Empty, so an instance that GetAll never filled reports
		/// empty text rather than null, unless a caller assigns null through a setter.
		/// </summary>
		private string m_ItemName = string.Empty;
		public string ItemName
		{
			get{ return m_ItemName; }
			set{ m_ItemName = value; } 
		}       
        		
		/// <summary>
		/// Integer properties start at 0. That is the same value the single-column getters return
		/// when no row matches, so a 0 alone does not show whether a record was found.
		/// </summary>
		private int m_ChannelId = 0;
		public int ChannelId
		{
			get{ return m_ChannelId; }
			set{ m_ChannelId = value; } 
		}       
		
		private int m_PageSize = 0;
		public int PageSize
		{
			get{ return m_PageSize; }
			set{ m_PageSize = value; } 
		}       
		
		private int m_ClassId = 0;
		public int ClassId
		{
			get{ return m_ClassId; }
			set{ m_ClassId = value; } 
		}       
		
		private int m_SpecialId = 0;
		public int SpecialId
		{
			get{ return m_SpecialId; }
			set{ m_SpecialId = value; } 
		}       
        		
		private string m_WebName = string.Empty;
		public string WebName
		{
			get{ return m_WebName; }
			set{ m_WebName = value; } 
		}       
        		
		private string m_WebUrl = string.Empty;
		public string WebUrl
		{
			get{ return m_WebUrl; }
			set{ m_WebUrl = value; } 
		}       
        		
		private string m_ItemDemo = string.Empty;
		public string ItemDemo
		{
			get{ return m_ItemDemo; }
			set{ m_ItemDemo = value; } 
		}       
        		
		private string m_ListWebEncode = string.Empty;
		public string ListWebEncode
		{
			get{ return m_ListWebEncode; }
			set{ m_ListWebEncode = value; } 
		}       
        		
		private string m_ContentWebEncode = string.Empty;
		public string ContentWebEncode
		{
			get{ return m_ContentWebEncode; }
			set{ m_ContentWebEncode = value; } 
		}       
        		
		/// <summary>
		/// ListStr and the string properties after it hold the same-named column's text as stored;
		/// nothing in this class parses or checks their contents.
		/// </summary>
		private string m_ListStr = string.Empty;
		public string ListStr
		{
			get{ return m_ListStr; }
			set{ m_ListStr = value; } 
		}       
        		
		/// <summary>
		/// The Ls/Lo, Hs/Ho, Ts/TO, Cs/Co and NPs/NPo properties are filled from the columns of the
		/// same names; GetAll and the getters treat them as opaque strings.
		/// </summary>
		private string m_LsString = string.Empty;
		public string LsString
		{
			get{ return m_LsString; }
			set{ m_LsString = value; } 
		}       
        		
		private string m_LoString = string.Empty;
		public string LoString
		{
			get{ return m_LoString; }
			set{ m_LoString = value; } 
		}       
        		
		private string m_HsString = string.Empty;
		public string HsString
		{
			get{ return m_HsString; }
			set{ m_HsString = value; } 
		}       
        		
		private string m_HoString = string.Empty;
		public string HoString
		{
			get{ return m_HoString; }
			set{ m_HoString = value; } 
		}       
        		
		private string m_TsString = string.Empty;
		public string TsString
		{
			get{ return m_TsString; }
			set{ m_TsString = value; } 
		}       
        		
		/// <summary>
		/// The backing field and the database column are both named ToString, but the property is
		/// spelled TOString. A public property named ToString would hide object.ToString, so keep
		/// this spelling in mind when searching for uses.
		/// </summary>
		private string m_ToString = string.Empty;
		public string TOString
		{
			get{ return m_ToString; }
			set{ m_ToString = value; } 
		}       
        		
		private string m_CsString = string.Empty;
		public string CsString
		{
			get{ return m_CsString; }
			set{ m_CsString = value; } 
		}       
        		
		private string m_CoString = string.Empty;
		public string CoString
		{
			get{ return m_CoString; }
			set{ m_CoString = value; } 
		}       
        		
		private string m_NPsString = string.Empty;
		public string NPsString
		{
			get{ return m_NPsString; }
			set{ m_NPsString = value; } 
		}       
        		
		private string m_NPoString = string.Empty;
		public string NPoString
		{
			get{ return m_NPoString; }
			set{ m_NPoString = value; } 
		}       
        		
		private string m_AuthorStr = string.Empty;
		public string AuthorStr
		{
			get{ return m_AuthorStr; }
			set{ m_AuthorStr = value; } 
		}       
		
		/// <summary>
		/// SourceId, Flag and Hits are integers read from the same-named columns; this class stores
		/// them but applies no rules to their values.
		/// </summary>
		private int m_SourceId = 0;
		public int SourceId
		{
			get{ return m_SourceId; }
			set{ m_SourceId = value; } 
		}       
		
		private int m_Flag = 0;
		public int Flag
		{
			get{ return m_Flag; }
			set{ m_Flag = value; } 
		}       
		
		private int m_Hits = 0;
		public int Hits
		{
			get{ return m_Hits; }
			set{ m_Hits = value; } 
		}       
		
		/// <summary>
		/// Ten Script_ integer properties follow, from Script_Iframe to Script_Html. Each mirrors
		/// the column of the same name, and nothing here interprets the numbers.
		/// </summary>
		private int m_Script_Iframe = 0;
		public int Script_Iframe
		{
			get{ return m_Script_Iframe; }
			set{ m_Script_Iframe = value; } 
		}       
		
		private int m_Script_Object = 0;
		public int Script_Object
		{
			get{ return m_Script_Object; }
			set{ m_Script_Object = value; } 
		}       
		
		private int m_Script_Script = 0;
		public int Script_Script
		{
			get{ return m_Script_Script; }
			set{ m_Script_Script = value; } 
		}       
		
		private int m_Script_Div = 0;
		public int Script_Div
		{
			get{ return m_Script_Div; }
			set{ m_Script_Div = value; } 
		}       
		
		private int m_Script_Table = 0;
		public int Script_Table
		{
			get{ return m_Script_Table; }
			set{ m_Script_Table = value; } 
		}       
		
		private int m_Script_Span = 0;
		public int Script_Span
		{
			get{ return m_Script_Span; }
			set{ m_Script_Span = value; } 
		}       
		
		private int m_Script_Img = 0;
		public int Script_Img
		{
			get{ return m_Script_Img; }
			set{ m_Script_Img = value; } 
		}       
		
		private int m_Script_Font = 0;
		public int Script_Font
		{
			get{ return m_Script_Font; }
			set{ m_Script_Font = value; } 
		}       
		
		private int m_Script_A = 0;
		public int Script_A
		{
			get{ return m_Script_A; }
			set{ m_Script_A = value; } 
		}       
		
		private int m_Script_Html = 0;
		public int Script_Html
		{
			get{ return m_Script_Html; }
			set{ m_Script_Html = value; } 
		}       
		
		/// <summary>
		/// CollecNewsNum, SaveFiles and CollecOrder are the last three columns GetAll copies; they
		/// are plain integers with no range checks in this class.
		/// </summary>
		private int m_CollecNewsNum = 0;
		public int CollecNewsNum
		{
			get{ return m_CollecNewsNum; }
			set{ m_CollecNewsNum = value; } 
		}       
		
		private int m_SaveFiles = 0;
		public int SaveFiles
		{
			get{ return m_SaveFiles; }
			set{ m_SaveFiles = value; } 
		}       
		
		private int m_CollecOrder = 0;
		public int CollecOrder
		{
			get{ return m_CollecOrder; }
			set{ m_CollecOrder = value; } 
		}       
		
        #endregion 
        /// <summary>
        /// The constructor does nothing, so a new instance holds only the field initializer
        /// defaults until GetAll finds a matching row.
        /// </summary>
        public CollItem()
		{
		}
		/// <summary>
		/// Loads every column of one record into this instance. If the id matches no row, nothing
		/// is assigned. An instance reused for a second, missing id therefore keeps the earlier
		/// record's values, so check a property such as ItemName if you need to detect a miss.
		/// </summary>
		public void GetAll(string _id,DbOperHandler doh)
		{
			// Every query method resets the shared handler before assigning SqlCmd. Keep that
			// order in any new method, because the same handler object is passed into call after
			// call.
			doh.Reset();
			// The id text goes through Validator.StrToInt with 0 as its second argument, and only
			// that integer result is concatenated into the SQL, never the raw _id.
			doh.SqlCmd = "select * from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			// GetDataTable runs the command just set; the returned table is read only through its
			// first row below.
			DataTable dt = doh.GetDataTable();
			// A zero-row result skips the whole block, which is what leaves the properties
			// untouched when the id does not exist.
			if(dt.Rows.Count>0)
			{
			// Only Rows[0] is read; if the query ever returned several rows, the rest would be
			// ignored.
			DataRow dr = dt.Rows[0];
			//赋值
					Id = _id;
			        // ToString on a DBNull column value returns an empty string, so a NULL
			        // ItemName becomes "" rather than null.
			        ItemName = dr["ItemName"].ToString();
			        // Integer columns are first turned into text and then passed to
			        // Validator.StrToInt with 0 as the second argument. A NULL column reaches it
			        // as "".
			        ChannelId = Validator.StrToInt(dr["ChannelId"].ToString(),0);
			        PageSize = Validator.StrToInt(dr["PageSize"].ToString(),0);
			        ClassId = Validator.StrToInt(dr["ClassId"].ToString(),0);
			        SpecialId = Validator.StrToInt(dr["SpecialId"].ToString(),0);
			        WebName = dr["WebName"].ToString();
			        WebUrl = dr["WebUrl"].ToString();
			        ItemDemo = dr["ItemDemo"].ToString();
			        ListWebEncode = dr["ListWebEncode"].ToString();
			        ContentWebEncode = dr["ContentWebEncode"].ToString();
			        ListStr = dr["ListStr"].ToString();
			        LsString = dr["LsString"].ToString();
			        LoString = dr["LoString"].ToString();
			        HsString = dr["HsString"].ToString();
			        HoString = dr["HoString"].ToString();
			        TsString = dr["TsString"].ToString();
			        // The column named ToString is copied into the property spelled TOString; the
			        // indexer uses the column name, not the property name.
			        TOString = dr["ToString"].ToString();
			        CsString = dr["CsString"].ToString();
			        CoString = dr["CoString"].ToString();
			        NPsString = dr["NPsString"].ToString();
			        NPoString = dr["NPoString"].ToString();
			        AuthorStr = dr["AuthorStr"].ToString();
			        SourceId = Validator.StrToInt(dr["SourceId"].ToString(),0);
			        Flag = Validator.StrToInt(dr["Flag"].ToString(),0);
			        Hits = Validator.StrToInt(dr["Hits"].ToString(),0);
			        Script_Iframe = Validator.StrToInt(dr["Script_Iframe"].ToString(),0);
			        Script_Object = Validator.StrToInt(dr["Script_Object"].ToString(),0);
			        Script_Script = Validator.StrToInt(dr["Script_Script"].ToString(),0);
			        Script_Div = Validator.StrToInt(dr["Script_Div"].ToString(),0);
			        Script_Table = Validator.StrToInt(dr["Script_Table"].ToString(),0);
			        Script_Span = Validator.StrToInt(dr["Script_Span"].ToString(),0);
			        Script_Img = Validator.StrToInt(dr["Script_Img"].ToString(),0);
			        Script_Font = Validator.StrToInt(dr["Script_Font"].ToString(),0);
			        Script_A = Validator.StrToInt(dr["Script_A"].ToString(),0);
			        Script_Html = Validator.StrToInt(dr["Script_Html"].ToString(),0);
			        CollecNewsNum = Validator.StrToInt(dr["CollecNewsNum"].ToString(),0);
			        SaveFiles = Validator.StrToInt(dr["SaveFiles"].ToString(),0);
			        // Adding a column to this record takes three places: a property, an assignment
			        // in this block, and, if needed, a matching single-column getter below.
			        CollecOrder = Validator.StrToInt(dr["CollecOrder"].ToString(),0);
			}
		}
		/// <summary>
		/// Reads just the ItemName column for the given id and returns it directly. It does not
		/// update the ItemName property or depend on any loaded state, so it works on a freshly
		/// constructed instance.
		/// </summary>
		public string GetItemName(string _id,DbOperHandler doh)
		{
			doh.Reset();
			// Like GetAll, this uses the integer produced by StrToInt, so the id rules are the
			// same for both paths.
			doh.SqlCmd = "select ItemName from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					// DBNull again becomes "" through ToString, so callers can't tell a NULL
					// ItemName from an empty one.
					return dr["ItemName"].ToString();
			}
			else
			return string.Empty;
		}
		/// <summary>
		/// Integer getters return 0 both when the row is missing and when the stored value is 0 or
		/// converts to 0, so a 0 result is ambiguous.
		/// </summary>
		public int GetChannelId(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ChannelId from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					// The column value is parsed with the same StrToInt call GetAll uses, so this
					// getter and the ChannelId property agree for the same row.
					return Validator.StrToInt(dr["ChannelId"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// PageSize is read fresh from the database on each call. Repeated calls cost one query
		/// each, whereas GetAll fetches every column at once.
		/// </summary>
		public int GetPageSize(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select PageSize from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["PageSize"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetClassId(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ClassId from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["ClassId"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetSpecialId(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select SpecialId from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["SpecialId"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// Returns WebName as stored, or string.Empty when no row matches, the same empty value a
		/// NULL column produces.
		/// </summary>
		public string GetWebName(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select WebName from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["WebName"].ToString();
			}
			else
			return string.Empty;
		}
		/// <summary>
		/// WebUrl is returned exactly as the column text; this method applies no URL checks or
		/// normalizing.
		/// </summary>
		public string GetWebUrl(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select WebUrl from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["WebUrl"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetItemDemo(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ItemDemo from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["ItemDemo"].ToString();
			}
			else
			return string.Empty;
		}
		/// <summary>
		/// The two encode getters return the stored text of ListWebEncode and ContentWebEncode
		/// unchanged; nothing here checks it against any set of encodings.
		/// </summary>
		public string GetListWebEncode(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ListWebEncode from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["ListWebEncode"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetContentWebEncode(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ContentWebEncode from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["ContentWebEncode"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetListStr(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select ListStr from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["ListStr"].ToString();
			}
			else
			return string.Empty;
		}
		/// <summary>
		/// This getter and the ones through GetNPoString share one shape: a single-column select by
		/// integer id, with the first row's text or string.Empty returned.
		/// </summary>
		public string GetLsString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select LsString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["LsString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetLoString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select LoString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["LoString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetHsString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select HsString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["HsString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetHoString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select HoString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["HoString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetTsString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select TsString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["TsString"].ToString();
			}
			else
			return string.Empty;
		}
		/// <summary>
		/// The method is named GetToString and reads the ToString column. Its result matches the
		/// TOString property after GetAll for the same id.
		/// </summary>
		public string GetToString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			// The column name appears as bare SQL text here, so the query depends on the database
			// accepting ToString as an unquoted column name.
			doh.SqlCmd = "select ToString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["ToString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetCsString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select CsString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["CsString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetCoString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select CoString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["CoString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetNPsString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select NPsString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["NPsString"].ToString();
			}
			else
			return string.Empty;
		}
		public string GetNPoString(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select NPoString from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["NPoString"].ToString();
			}
			else
			return string.Empty;
		}
		/// <summary>
		/// Returns the AuthorStr column's text; like every string getter, a NULL column and a
		/// missing row both give string.Empty.
		/// </summary>
		public string GetAuthorStr(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select AuthorStr from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return dr["AuthorStr"].ToString();
			}
			else
			return string.Empty;
		}
		/// <summary>
		/// SourceId, Flag and Hits each come from their own query and are parsed with StrToInt and
		/// 0 as the second argument.
		/// </summary>
		public int GetSourceId(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select SourceId from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["SourceId"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetFlag(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Flag from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Flag"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// Hits is read live from the table, so two calls can return different values if the row
		/// changes in between; the Hits property does not refresh itself.
		/// </summary>
		public int GetHits(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Hits from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Hits"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// The ten Script_ getters from here down to GetScript_Html are identical apart from the
		/// column name. A change to one, such as the fallback, usually belongs in all ten and in
		/// GetAll.
		/// </summary>
		public int GetScript_Iframe(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Iframe from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Iframe"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_Object(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Object from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Object"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_Script(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Script from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Script"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_Div(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Div from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Div"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_Table(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Table from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Table"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_Span(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Span from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Span"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_Img(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Img from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Img"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_Font(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Font from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Font"].ToString(),0);
			}
			else
			return 0;
		}
		public int GetScript_A(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_A from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_A"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// The last Script_ getter; its 0 result has the same missing-row versus stored-zero
		/// ambiguity as the others.
		/// </summary>
		public int GetScript_Html(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select Script_Html from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["Script_Html"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// Reads CollecNewsNum alone, with no link to the property of the same name, which only
		/// GetAll sets.
		/// </summary>
		public int GetCollecNewsNum(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select CollecNewsNum from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["CollecNewsNum"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// Returns SaveFiles as an integer, 0 when no row matches; this class places no limits on
		/// which integers are valid.
		/// </summary>
		public int GetSaveFiles(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select SaveFiles from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["SaveFiles"].ToString(),0);
			}
			else
			return 0;
		}
		/// <summary>
		/// The final getter follows the same reset, select, read-first-row order as every method
		/// above. Keep that order when adding a getter for a new column.
		/// </summary>
		public int GetCollecOrder(string _id,DbOperHandler doh)
		{
			doh.Reset();
			doh.SqlCmd = "select CollecOrder from [Jbsite_CollItem] where id="+Validator.StrToInt(_id,0);
			DataTable dt = doh.GetDataTable();
			if(dt.Rows.Count>0)
			{
			DataRow dr = dt.Rows[0];
					return Validator.StrToInt(dr["CollecOrder"].ToString(),0);
			}
			else
			return 0;
		}
	}
}
