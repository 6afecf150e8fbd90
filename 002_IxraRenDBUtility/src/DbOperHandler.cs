/*
 * Builds and runs parameterized SQL through whatever provider the factory yields, opening a new
 * connection for each statement and disposing it when that statement ends. Callers first stage
 * state: field items for INSERT and UPDATE, condition parameters, and either ConditionExpress or
 * SqlCmd. The public operations then turn that state into SQL text and one command. Staged state
 * stays across calls until Reset. A caller that runs several operations on one instance must call
 * Reset between them, or fields and parameters from the earlier operation are bound again in the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IxraRen.DBUtility
{
	/// <summary>
	/// 数据库操作类：每次调用打开并关闭连接，字段值与条件值均以参数传入
	/// </summary>
	public class DbOperHandler
	{
		#region 成员变量
		private DbProviderFactory factory;
		private string connStr;
		private List<KeyValuePair<string,object>> fieldItems=new List<KeyValuePair<string,object>>();
		/// <summary>
		/// These are bound on every command, including those built from SqlCmd, so each name must
		/// match an @ placeholder in ConditionExpress or SqlCmd.
		/// </summary>
		private List<KeyValuePair<string,object>> conditionParameters=new List<KeyValuePair<string,object>>();
		/// <summary>
		/// 要执行的查询语句
		/// </summary>
		public string SqlCmd=string.Empty;
		/// <summary>
		/// 条件表达式(WHERE之后的部分)，可用@参数
		/// </summary>
		public string ConditionExpress=string.Empty;
		#endregion

		#region 构造函数
		public DbOperHandler(DbProviderFactory _factory,string _connStr)
		{
			factory=_factory;
			connStr=_connStr;
		}
		#endregion

		#region 参数
		public void Reset()
		{
			SqlCmd=string.Empty;
			ConditionExpress=string.Empty;
			fieldItems.Clear();
			conditionParameters.Clear();
		}
		public void AddFieldItem(string _name,object _value)
		{
			fieldItems.Add(new KeyValuePair<string,object>(_name,_value));
		}
		public void AddConditionParameter(string _name,object _value)
		{
			conditionParameters.Add(new KeyValuePair<string,object>(_name,_value));
		}
		private string Where
		{
			// An empty ConditionExpress gives no WHERE clause at all, so Update, Delete, Count and
			// Substract then act on every row.
			get{ return ConditionExpress==string.Empty?string.Empty:" WHERE "+ConditionExpress; }
		}
		#endregion

		#region 执行
		private DbCommand CreateCommand(DbConnection conn,string sql,bool withFields)
		{
			DbCommand cmd=conn.CreateCommand();
			cmd.CommandText=sql;
			if(withFields)
			{
				// Field values get positional names: the first item becomes @f0, the second @f1,
				// and so on, matching the text that Insert and Update build.
				for(int i=0;i<fieldItems.Count;i++)
					AddParameter(cmd,"@f"+i,fieldItems[i].Value);
			}
			foreach(KeyValuePair<string,object> p in conditionParameters)
				AddParameter(cmd,p.Key,p.Value);
			return cmd;
		}
		private static void AddParameter(DbCommand cmd,string name,object value)
		{
			DbParameter p=cmd.CreateParameter();
			p.ParameterName=name;
			// Null is swapped for DBNull.Value so that a null field or condition value is sent as
			// SQL NULL.
			p.Value=value??DBNull.Value;
			cmd.Parameters.Add(p);
		}
		private DbConnection Open()
		{
			DbConnection conn=factory.CreateConnection();
			conn.ConnectionString=connStr;
			conn.Open();
			return conn;
		}
		private int ExecuteNonQuery(string sql,bool withFields)
		{
			// Both using blocks dispose the connection and the command before the affected-row
			// count is returned.
			using(DbConnection conn=Open())
			using(DbCommand cmd=CreateCommand(conn,sql,withFields))
				return cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// 执行SqlCmd，返回数据表
		/// </summary>
		public DataTable GetDataTable()
		{
			return Query(SqlCmd);
		}
		private DataTable Query(string sql)
		{
			DataTable dt=new DataTable();
			using(DbConnection conn=Open())
			using(DbCommand cmd=CreateCommand(conn,sql,false))
			using(DbDataReader dr=cmd.ExecuteReader())
			{
				// Columns take the reader's names and types in query order, which GetValues relies
				// on when it reads the row by index.
				for(int i=0;i<dr.FieldCount;i++)
					dt.Columns.Add(dr.GetName(i),dr.GetFieldType(i));
				while(dr.Read())
				{
					object[] values=new object[dr.FieldCount];
					dr.GetValues(values);
					dt.Rows.Add(values);
				}
			}
			return dt;
		}
		#endregion

		#region 增删改
		public int Insert(string _table)
		{
			string names="",values="";
			for(int i=0;i<fieldItems.Count;i++)
			{
				// For example, items Title and Hits give names "[Title],[Hits]" and values
				// "@f0,@f1".
				names+=(i>0?",":"")+"["+fieldItems[i].Key+"]";
				values+=(i>0?",":"")+"@f"+i;
			}
			return ExecuteNonQuery("INSERT INTO ["+_table+"]("+names+") VALUES("+values+")",true);
		}
		public int Update(string _table)
		{
			string sets="";
			for(int i=0;i<fieldItems.Count;i++)
				sets+=(i>0?",":"")+"["+fieldItems[i].Key+"]=@f"+i;
			// For example, items Title and Hits give "UPDATE [T] SET [Title]=@f0,[Hits]=@f1"
			// followed by the WHERE clause, if there is one.
			return ExecuteNonQuery("UPDATE ["+_table+"] SET "+sets+Where,true);
		}
		public int Delete(string _table)
		{
			return ExecuteNonQuery("DELETE FROM ["+_table+"]"+Where,false);
		}
		/// <summary>
		/// 字段值加一(无条件时对所有行)
		/// </summary>
		public int Count(string _table,string _field)
		{
			return ExecuteNonQuery("UPDATE ["+_table+"] SET ["+_field+"]=["+_field+"]+1"+Where,false);
		}
		/// <summary>
		/// 字段值减一(无条件时对所有行)
		/// </summary>
		public int Substract(string _table,string _field)
		{
			return ExecuteNonQuery("UPDATE ["+_table+"] SET ["+_field+"]=["+_field+"]-1"+Where,false);
		}
		/// <summary>
		/// 把排序字段设为该字段的值
		/// </summary>
		public int Count(string _table,string _field,string _orderField)
		{
			return ExecuteNonQuery("UPDATE ["+_table+"] SET ["+_orderField+"]=["+_field+"]"+Where,false);
		}
		#endregion

		#region 查询
		public bool Exist(string _table)
		{
			// This selects a constant, so it only tests whether any row matches and returns no
			// column data.
			return Query("SELECT TOP 1 1 FROM ["+_table+"]"+Where).Rows.Count>0;
		}
		/// <summary>
		/// 第一条匹配记录的字段值，无记录时为""
		/// </summary>
		public object GetValue(string _table,string _field)
		{
			object[] values=GetValues(_table,_field);
			return values[0];
		}
		/// <summary>
		/// 第一条匹配记录的多个字段值，按给定顺序
		/// </summary>
		public object[] GetValues(string _table,string _fields)
		{
			// The names are split on commas without trimming, and each piece is bracketed as it
			// stands, so they must be given with no spaces around the commas.
			string[] names=_fields.Split(',');
			DataTable dt=Query("SELECT TOP 1 ["+string.Join("],[",names)+"] FROM ["+_table+"]"+Where);
			object[] values=new object[names.Length];
			for(int i=0;i<names.Length;i++)
				values[i]=dt.Rows.Count>0?dt.Rows[0][i]:"";
			return values;
		}
		#endregion
	}
}
