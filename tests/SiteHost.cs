/*
 * Starts the site as a separate process on a free local port with its own run folder, and provides
 * a cookie-keeping Browser to talk to it over HTTP. SiteHost launches stubs/run-site through bash,
 * waits until the install page answers, and on Dispose stops the process and deletes the folder.
 * Browser remembers the last answer and the last GET path so PostBack can resend that page's
 * hidden fields, which Install relies on by fetching the install page before posting it back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using IxraRen.DBUtility;
using SqlServerStandIn;

namespace IxraRen.Tests
{
    /// <summary>The site served by stubs/run-site on a free port, with a run folder of its own.</summary>
    public class SiteHost : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps parallel hosts from sharing files.
        /// </summary>
        public readonly string RunDir = Path.Combine(Path.GetTempPath(), "ixraren-site-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        readonly Process process;

        public SiteHost()
        {
            // Binding to port 0 lets the OS pick a free port, which is read and released for the
            // site to take.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            ProcessStartInfo psi = new ProcessStartInfo("bash", Path.Combine(TestDb.Root, "stubs/run-site") + " " + port);
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["RUN_DIR"] = RunDir;
            process = Process.Start(psi);
            // The constructor returns only once the site answers, or throws a TimeoutException.
            WaitFor("install/index.aspx");
        }

        public string SitePath(string path) { return Path.Combine(RunDir, "site", path); }
        public string WebConfig { get { return File.ReadAllText(SitePath("web.config")); } }

        /// <summary>The stand-in's file for a SQL Server database of this site.</summary>
        public DbOperHandler Db(string database)
        {
            // The database file lives under RunDir/db, so it is deleted along with the run folder.
            return new DbOperHandler(StandInFactory.Instance, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(RunDir, "db", database + ".db"));
        }

        /// <summary>Gives the application time to restart after web.config changed, then waits until it answers.</summary>
        public void AfterRestart()
        {
            // The pause lets the old application shut down first, so WaitFor does not get an
            // answer from it.
            Thread.Sleep(1500);
            WaitFor("install/index.aspx");
        }

        /// <summary>Waits until the page answers 200.</summary>
        public void WaitFor(string path)
        {
            string last = "";
            // Up to 240 tries 250 ms apart, about a minute plus request time.
            for (int i = 0; i < 240; i++)
            {
                try
                {
                    using (HttpClient c = new HttpClient())
                    {
                        HttpResponseMessage r = c.GetAsync(Url + path).Result;
                        if (r.StatusCode == HttpStatusCode.OK) return;
                        // The last non-200 body is kept so the timeout message shows what the site
                        // said.
                        last = r.Content.ReadAsStringAsync().Result;
                    }
                }
                catch (AggregateException) { }
                Thread.Sleep(250);
            }
            throw new TimeoutException(Url + path + "\n" + last);
        }

        /// <summary>Installs on SQL Server through the install page; returns the answer.</summary>
        public string Install(string database)
        {
            Browser b = new Browser(this);
            // Loads the page first so Last holds its hidden fields for PostBack.
            b.Get("install/index.aspx");
            string answer = b.PostBack("ddldbType", "1", "txtServerName", "(local)", "txtDatabaseName", database,
                "txtUserName", "sa", "txtUserPass", "pw", "ddlTable", "Table", "btnSave", "开始安装").Body;
            AfterRestart();
            return answer;
        }

        public void Dispose()
        {
            // Sends SIGTERM, then allows up to ten seconds for the process to end before the
            // folder is removed.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(10000);
            Directory.Delete(RunDir, true);
        }
    }

    /// <summary>One client with its own cookies; keeps the last page for postbacks.</summary>
    public class Browser
    {
        public class Answer
        {
            public HttpStatusCode Status;
            public string Body;
            public string Location;
        }

        readonly SiteHost site;
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient client;
        public Answer Last;
        string lastPath;

        public Browser(SiteHost site)
        {
            this.site = site;
            // Redirects are not followed, so a 3xx arrives in Status and Location.
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false });
        }

        public Answer Get(string path)
        {
            // Only Get records the path; Post leaves it, so PostBack always targets the last page
            // fetched with GET.
            lastPath = path;
            return Send(client.GetAsync(site.Url + path).Result);
        }

        public Answer Post(string path, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Fields go in name/value pairs; a later pair with the same name replaces an earlier
            // one, and an odd count throws.
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return Send(client.PostAsync(site.Url + path, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>Posts the last page back with its hidden fields and the given ones.</summary>
        public Answer PostBack(params string[] fields)
        {
            List<string> all = new List<string>();
            // Matches only hidden inputs written with attributes in the order type, name, id,
            // value.
            foreach (Match m in Regex.Matches(Last.Body, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
            {
                all.Add(m.Groups[1].Value);
                all.Add(WebUtility.HtmlDecode(m.Groups[2].Value));
            }
            // Given fields come after the hidden ones, so they override any hidden field of the
            // same name.
            all.AddRange(fields);
            return Post(lastPath, all.ToArray());
        }

        Answer Send(HttpResponseMessage r)
        {
            Last = new Answer
            {
                Status = r.StatusCode,
                Body = r.Content.ReadAsStringAsync().Result,
                Location = r.Headers.Location == null ? null : r.Headers.Location.ToString()
            };
            return Last;
        }
    }
}
