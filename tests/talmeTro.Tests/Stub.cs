using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Web;
using talmeTro.DataModel;
using talmeTro.StubServer;

namespace talmeTro.Tests
{
    /// <summary>The stand-in server on a free port, with the program's settings pointed at it.</summary>
    public sealed class Stub : IDisposable
    {
        public readonly Server Server;

        public Stub()
        {
            // In the test host's AppDomain, Mono stops reading appSettings once a web request has
            // been made; the data layer reads its setting first, as the program does at start.
            DataCenter.User.GetUsers();
            // pages load through the engine stand-in
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Server = Server.Start(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            Affairs.Config.WebSiteUrl = "http://127.0.0.1:" + port + "/";
            Affairs.Config.OutsideUrl = Affairs.Config.WebSiteUrl + "out/";
        }

        /// <summary>Signs in through the login page and returns its #logininfo JSON.</summary>
        public string SignIn(string user, string password)
        {
            string page = WebService.Request.RequestByGet(Affairs.Config.WebSiteUrl + "pages/login.php?username=" + HttpUtility.UrlEncode(user) + "&password=" + password);
            string json = HttpUtility.HtmlDecode(Regex.Match(page, "id=\"logininfo\"[^>]*>([^<]*)<").Groups[1].Value);
            CurrentUser.UserId = int.Parse(Regex.Match(json, "\"UserId\":(\\d+)").Groups[1].Value);
            CurrentUser.Skey = Regex.Match(json, "\"Skey\":\"(\\w+)\"").Groups[1].Value;
            return json;
        }

        public void Dispose()
        {
            Server.Stop();
            // windows a failed test left open would answer the next test's server calls
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList()) f.Dispose();
            FansDig.isRunning_sina = false;
            FansDig.isRunning_qq = false;
        }
    }
}
