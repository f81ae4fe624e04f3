/*
 * Prepares everything in a fixed order before any test runs: find the project root, build the
 * temporary web folder, pick three ports, patch Web.config, publish the connection string, then
 * launch the script and wait. Startup counts as finished only when the database port accepts a TCP
 * connection and a page answers 200, both within one shared three-minute deadline. Dispose sends
 * the script a termination signal, waits for it and deletes the temporary folder; the constructor
 * also calls it when waiting fails, before rethrowing. SiteCollection makes xUnit build one
 * instance for all classes in the "site" collection.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// Starts the site for the tests as scripts/start.sh does (SQL Server stand-in on a fresh database, fastcgi-mono-server4, nginx),
/// on free loopback ports, from a temporary copy of Web/ that also holds one test-only page (__test/SetSession.aspx).
/// The same connection string goes into this process's appSettings, so tests can call the BLLs directly.
/// </summary>
public class SiteFixture : IDisposable
{
    public string BaseUrl { get; private set; }
    public string ConnectionString { get; private set; }
    /// <summary>
    /// Root of this run's copy; Dispose deletes the whole tree.
    /// </summary>
    readonly string temp;
    /// <summary>
    /// The bash process running start.sh; its id is where the termination signal goes.
    /// </summary>
    readonly Process start;

    public SiteFixture()
    {
        // Walks up from the test binaries' folder to the first folder holding Repair.csproj, which
        // is then used as the root for Web and scripts.
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Repair.csproj"))) root = Path.GetDirectoryName(root);
        // A fresh Guid gives every run its own folder, so runs never share or overwrite a copy.
        temp = Path.Combine(Path.GetTempPath(), "repair-tests-" + Guid.NewGuid().ToString("N"));
        string web = Path.Combine(temp, "Web");
        Copy(Path.Combine(root, "Web"), web);
        Directory.CreateDirectory(Path.Combine(web, "__test"));
        // The page stores value under key when a value is given and always writes the key's
        // current session value back, which lets WebSession both set and read session state over
        // HTTP.
        File.WriteAllText(Path.Combine(web, "__test", "SetSession.aspx"),
            "<%@ Page Language=\"C#\" %><script runat=\"server\">void Page_Load(object s, EventArgs e) " +
            "{ if (Request[\"value\"] != null) Session[Request[\"key\"]] = Request[\"value\"]; Response.Write(Session[Request[\"key\"]]); }</script>");

        // Each call returns a port the OS reported free at that moment; every listener is closed
        // again before start.sh binds the port.
        int port = FreePort(), dbPort = FreePort(), fcgiPort = FreePort();
        string config = Path.Combine(web, "Web.config");
        File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), @"127\.0\.0\.1,\d+", "127.0.0.1," + dbPort));
        ConnectionString = Regex.Match(File.ReadAllText(config), "key=\"Q_ConnectionString\" value=\"([^\"]*)\"").Groups[1].Value;
        // this process's appSettings; System.Web swaps Mono's configuration system at its first use, so that happens first
        System.Web.HttpUtility.HtmlDecode("");
        var settings = ConfigurationManager.AppSettings;
        // The loaded AppSettings collection is read-only; clearing its protected IsReadOnly flag
        // through reflection lets the assignment below succeed instead of throwing.
        typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false, null);
        settings["Q_ConnectionString"] = ConnectionString;

        // start.sh gets its ports and folders only through these environment variables, and the
        // quoted script path is passed to bash as its argument.
        var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "scripts", "start.sh") + "\"") { UseShellExecute = false };
        psi.EnvironmentVariables["PORT"] = port.ToString();
        psi.EnvironmentVariables["DB_PORT"] = dbPort.ToString();
        psi.EnvironmentVariables["FCGI_PORT"] = fcgiPort.ToString();
        psi.EnvironmentVariables["WEB"] = web;
        psi.EnvironmentVariables["RUN"] = Path.Combine(temp, "run");
        start = Process.Start(psi);
        BaseUrl = "http://127.0.0.1:" + port;

        try
        {
            // the first request compiles the markup: wait until the database port and a page answer
            DateTime until = DateTime.Now.AddMinutes(3);
            while (true)
            {
                // The exception filter retries only before the deadline; after it, the
                // SocketException escapes to the outer catch.
                try { using (new TcpClient("127.0.0.1", dbPort)) break; }
                catch (SocketException) when (DateTime.Now < until) { Thread.Sleep(300); }
            }
            while (true)
            {
                try
                {
                    // Each request may wait 60 seconds because the first hit compiles pages;
                    // WebException retries stop at the same deadline, after which the error
                    // reaches the outer catch.
                    var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/RegisterComplete.aspx");
                    request.Timeout = 60000;
                    using (var response = (HttpWebResponse)request.GetResponse())
                        if (response.StatusCode == HttpStatusCode.OK) break;
                }
                catch (WebException) when (DateTime.Now < until) { Thread.Sleep(500); }
            }
        }
        catch
        {
            // No fixture object exists for xUnit to dispose when the constructor throws, so
            // cleanup runs here before the exception is rethrown.
            Dispose();
            throw;
        }
    }

    public WebSession NewSession()
    {
        return new WebSession(BaseUrl);
    }

    public void Dispose()
    {
        kill(start.Id, 15);   // SIGTERM: start.sh stops what it started
        // Waits up to 20 seconds for the script to stop; the delete ignores IOException, so files
        // still held open do not fail the run.
        start.WaitForExit(20000);
        try { Directory.Delete(temp, true); } catch (IOException) { }
    }

    [DllImport("libc")]
    static extern int kill(int pid, int signal);

    static int FreePort()
    {
        // Binding to port 0 lets the OS choose a free port, which is read and released at once.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        // Copies the files first, then recurses into each subfolder, so the whole tree is
        // reproduced under the new path.
        foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }
