/*
 * Builds throwaway databases for the tests by running the SQL Server install scripts through
 * DbOperHandler with StandInFactory. Create points SQLSTANDIN_DIR at a temporary folder, opens a
 * database under a random name and runs the table script and then the data script. Seed and Value
 * give tests a short way to insert a row and read one field back by id. The folder is deleted when
 * the domain unloads or the process exits.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using IxraRen.DBUtility;
using SqlServerStandIn;

namespace IxraRen.Tests
{
    /// <summary>A fresh database made by the two install scripts, through DbOperHandler and the stand-in.</summary>
    static class TestDb
    {
        public static readonly string Root = FindRoot();
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "ixraren-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Either event removes the temporary folder; the existence check lets the handler run
        /// twice.
        /// </summary>
        static TestDb()
        {
            EventHandler remove = delegate { if (Directory.Exists(Dir)) Directory.Delete(Dir, true); };
            AppDomain.CurrentDomain.DomainUnload += remove;
            AppDomain.CurrentDomain.ProcessExit += remove;
        }

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "Directory.Build.props"))) d = Path.GetDirectoryName(d);
            return d;
        }

        public static DbOperHandler Create()
        {
            Directory.CreateDirectory(Dir);
            // Set before Open so the new database file lands in this run's folder.
            Environment.SetEnvironmentVariable("SQLSTANDIN_DIR", Dir);
            DbOperHandler doh = Open("t" + Guid.NewGuid().ToString("N"));
            foreach (string script in new[] { "InstallTable", "InstallData" })
                Run(doh, Path.Combine(Root, "web/install/scripts/sqlserver/" + script + ".sql"));
            return doh;
        }

        public static DbOperHandler Open(string database)
        {
            return new DbOperHandler(StandInFactory.Instance, "server=.;database=" + database + ";uid=sa;pwd=x;");
        }

        public static void Run(DbOperHandler doh, string path)
        {
            // Splits at lines holding only GO, as SQL Server tools do; each batch runs alone after
            // a Reset.
            foreach (string batch in Regex.Split(File.ReadAllText(path), @"^\s*GO\s*$", RegexOptions.Multiline))
            {
                if (batch.Trim().Length == 0) continue;
                doh.Reset();
                doh.SqlCmd = batch;
                doh.GetDataTable();
            }
        }

        /// <summary>Inserts a row with the given field/value pairs and returns its id.</summary>
        public static string Seed(DbOperHandler doh, string table, params object[] fields)
        {
            doh.Reset();
            for (int i = 0; i < fields.Length; i += 2) doh.AddFieldItem((string)fields[i], fields[i + 1]);
            doh.Insert(table);
            doh.Reset();
            // Takes the largest Id as the new row's id.
            doh.SqlCmd = "SELECT max(Id) FROM [" + table + "]";
            return doh.GetDataTable().Rows[0][0].ToString();
        }

        public static string Value(DbOperHandler doh, string table, string field, string id)
        {
            doh.Reset();
            // Matches on the id column, so the row must be found by its Id.
            doh.ConditionExpress = "id=" + id;
            return doh.GetValue(table, field).ToString();
        }
    }
}
