// Stand-in for the SQL Server and Access engines, which cannot run on this machine: a DbProviderFactory
// that hands all work to SQLite (Mono.Data.Sqlite) and only turns this program's T-SQL into SQLite's.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();
        internal static DbProviderFactory Sqlite { get { return DbProviderFactories.GetFactory("Mono.Data.Sqlite"); } }

        public override DbConnection CreateConnection() { return new StandInConnection(Sqlite.CreateConnection()); }
        public override DbCommand CreateCommand() { return new StandInCommand(Sqlite.CreateCommand()); }
        public override DbParameter CreateParameter() { return Sqlite.CreateParameter(); }

        /// <summary>SQL Server: database / Initial Catalog names &lt;name&gt;.db in SQLSTANDIN_DIR; Access: Data Source is the file.</summary>
        internal static string ToSqlite(string connStr)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connStr;
            string file;
            if (b.ContainsKey("Provider"))
                file = (string)b["Data Source"];
            else
            {
                object name;
                if (!b.TryGetValue("database", out name)) b.TryGetValue("Initial Catalog", out name);
                file = Path.Combine(Environment.GetEnvironmentVariable("SQLSTANDIN_DIR") ?? ".", name + ".db");
            }
            return "Data Source=" + file + ";Version=3";
        }

        private static readonly Regex Top = new Regex(@"\bTOP\s+(\d+)\s+", RegexOptions.IgnoreCase);

        /// <summary>SELECT TOP n (outside quoted text) becomes LIMIT n at the end of its own level; IDENTITY and datetime column types become SQLite's.</summary>
        internal static string TranslateSql(string sql)
        {
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            if (Regex.IsMatch(sql, @"^\s*(CREATE|ALTER)\b", RegexOptions.IgnoreCase))
                sql = Regex.Replace(sql, @"\bdatetime\b", "text", RegexOptions.IgnoreCase);
            Match m;
            int start = 0;
            while ((m = Top.Match(sql, start)).Success)
            {
                if (sql.Substring(0, m.Index).Split('\'').Length % 2 == 0) { start = m.Index + m.Length; continue; } // inside quoted text
                sql = sql.Remove(m.Index, m.Length);
                int end = m.Index, depth = 0;
                bool quoted = false;
                for (; end < sql.Length; end++)
                {
                    char c = sql[end];
                    if (c == '\'') quoted = !quoted;
                    else if (quoted) continue;
                    else if (c == '(') depth++;
                    else if (c == ')' && depth-- == 0) break;
                }
                sql = sql.Insert(end, " LIMIT " + m.Groups[1].Value);
            }
            return sql;
        }
    }

    internal sealed class StandInConnection : DbConnection
    {
        private readonly DbConnection inner;
        private string connStr;
        public StandInConnection(DbConnection inner) { this.inner = inner; }

        public override string ConnectionString
        {
            get { return connStr; }
            // The getter returns the string as set, but the connection opens a SQLite file named
            // from it, not a SQL Server or Access database.
            set { connStr = value; inner.ConnectionString = StandInFactory.ToSqlite(value); }
        }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        public override void Open() { inner.Open(); }
        public override void Close() { inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { DbCommand cmd = new StandInCommand(inner.CreateCommand()); cmd.Connection = this; return cmd; }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
        internal DbConnection Inner { get { return inner; } }
    }

    internal sealed class StandInCommand : DbCommand
    {
        private readonly DbCommand inner;
        private DbConnection connection;
        public StandInCommand(DbCommand inner) { this.inner = inner; }

        public override string CommandText
        {
            get { return inner.CommandText; }
            // Unlike SqlClient and OleDb, which keep the text as given, this setter rewrites it
            // for SQLite, so reading CommandText back gives the rewritten text.
            set { inner.CommandText = StandInFactory.TranslateSql(value); }
        }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        /// <summary>
        /// This always reads false and ignores assignment, while SqlCommand stores the value it is
        /// given.
        /// </summary>
        public override bool DesignTimeVisible { get { return false; } set { } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = value; inner.Connection = value == null ? null : ((StandInConnection)value).Inner; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = value; } }
        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }
}
