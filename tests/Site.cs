using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

// one site, one database: the tests run one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VelbeTix.Tests
{
    /// <summary>
    /// A browser-like client of the started site: keeps the cookie, and posts a page's form back with its hidden fields.
    /// </summary>
    public class Site
    {
        public static readonly string Url = (Environment.GetEnvironmentVariable("VELBETIX_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        readonly HttpClient http;
        public string Html = "";
        public string Path = "";
        public HttpStatusCode Status;

        public Site()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true });
        }

        /// <summary>A client signed in as the seeded admin (or another user).</summary>
        public static Site SignedIn(string user = "admin", string pwd = "admin")
        {
            Site s = new Site();
            s.Get("Index/Login.aspx");
            s.Post(new Dictionary<string, string> { { "txtUserNo", user }, { "txtUserPwd", pwd } }, "btnLogin");
            if (!s.Html.Contains("Index1.aspx")) throw new Exception("sign-in failed: " + s.Html);
            return s;
        }

        /// <summary>Sends a browser's User-Agent from now on, so pages render their client script (validators) as for a browser.</summary>
        public void AsBrowser()
        {
            http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Url + "/" + path.TrimStart('/')));
        }

        /// <summary>Posts the current page's form: its fields as rendered, overridden by values, plus the clicked button.</summary>
        public string Post(IDictionary<string, string> values, string button = null)
        {
            Dictionary<string, string> form = Fields();
            foreach (var kv in values) form[kv.Key] = kv.Value;
            if (button != null) form[button] = "x";
            string action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
            Uri target = new Uri(new Uri(Url + Path), HttpUtility.HtmlDecode(action));
            return Send(new HttpRequestMessage(HttpMethod.Post, target) { Content = new FormUrlEncodedContent(form) });
        }

        /// <summary>Posts the form as a postback event of a control (a link button, a grid command).</summary>
        public string PostBack(string target, string argument = "", IDictionary<string, string> values = null)
        {
            Dictionary<string, string> v = new Dictionary<string, string>(values ?? new Dictionary<string, string>());
            v["__EVENTTARGET"] = target;
            v["__EVENTARGUMENT"] = argument;
            return Post(v);
        }

        /// <summary>Posts values and files (field name -> file name, bytes) as multipart/form-data: to path, or else as the current page's form with its fields.</summary>
        public string PostFiles(IDictionary<string, string> values, IDictionary<string, Tuple<string, byte[]>> files, string path = null)
        {
            Dictionary<string, string> form = path == null ? Fields() : new Dictionary<string, string>();
            foreach (var kv in values) form[kv.Key] = kv.Value;
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (var kv in form) content.Add(new StringContent(kv.Value), kv.Key);
            foreach (var f in files) content.Add(new ByteArrayContent(f.Value.Item2), f.Key, f.Value.Item1);
            string action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
            Uri target = path != null ? new Uri(Url + "/" + path.TrimStart('/')) : new Uri(new Uri(Url + Path), HttpUtility.HtmlDecode(action));
            return Send(new HttpRequestMessage(HttpMethod.Post, target) { Content = content });
        }

        /// <summary>The form's input, select and textarea values as the browser would send them (no buttons).</summary>
        public Dictionary<string, string> Fields()
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string tag = m.Value, name = Attr(tag, "name"), type = Attr(tag, "type").ToLower();
                if (name == "" || type == "submit" || type == "button" || type == "image" || type == "file") continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, "checked", RegexOptions.IgnoreCase)) continue;
                f[name] = type == "checkbox" && Attr(tag, "value") == "" ? "on" : HttpUtility.HtmlDecode(Attr(tag, "value"));
            }
            foreach (Match m in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                Match sel = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
                Match first = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                if (!sel.Success && Regex.IsMatch(m.Value, "<select[^>]*multiple", RegexOptions.IgnoreCase)) continue; // a browser sends nothing for it
                f[m.Groups[1].Value] = HttpUtility.HtmlDecode(sel.Success ? sel.Groups[1].Value + sel.Groups[2].Value : first.Groups[1].Value);
            }
            foreach (Match m in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                f[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            return f;
        }

        static string Attr(string tag, string name)
        {
            return Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        string Send(HttpRequestMessage req)
        {
            HttpResponseMessage res = http.SendAsync(req).Result;
            Status = res.StatusCode;
            Path = res.RequestMessage.RequestUri.AbsolutePath;
            Html = res.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }
}
