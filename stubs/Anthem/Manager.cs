// Stand-in for the Anthem library: Manager lets client script (AnthemStub.js, embedded in this assembly) call the
// [Method]s of a registered page or control, and registers startup scripts on the current page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace Anthem
{
    public class Manager
    {
        private const string ItemsKey = "Anthem.Manager.Targets";
        private static string clientScript;

        /// <summary>
        /// Registers a page or control whose [Method]s client script may call. The first registration of a request
        /// writes the client script into the page; a call posted by that script is answered at the page's
        /// LoadComplete, once every control has loaded, and the response ends there.
        /// </summary>
        public static void Register(object target)
        {
            Page page = target as Page ?? ((Control)target).Page;
            List<object> targets = (List<object>)HttpContext.Current.Items[ItemsKey];
            if (targets == null)
            {
                targets = new List<object>();
                HttpContext.Current.Items[ItemsKey] = targets;
                page.LoadComplete += delegate { Answer(page, targets); };
                page.ClientScript.RegisterClientScriptBlock(typeof(Manager), "script", ClientScript(), true);
            }
            targets.Add(target);

            object[] ns = target.GetType().GetCustomAttributes(typeof(NamespaceAttribute), true);
            if (target is Page && ns.Length > 0)
            {
                // NAME.Method(args..., callback) for each [Method] of the page
                Dictionary<string, int> methods = new Dictionary<string, int>();
                foreach (MethodInfo mi in target.GetType().GetMethods())
                {
                    if (mi.IsDefined(typeof(MethodAttribute), true)) methods[mi.Name] = mi.GetParameters().Length;
                }
                JavaScriptSerializer json = new JavaScriptSerializer();
                page.ClientScript.RegisterClientScriptBlock(typeof(Manager), "namespace",
                    "AnthemStub.expose(" + json.Serialize(((NamespaceAttribute)ns[0]).Name) + ", " + json.Serialize(methods) + ");", true);
            }
        }

        /// <summary>
        /// Registers a startup script on the current page.
        /// </summary>
        public static void RegisterStartupScript(Type type, string key, string script, bool addScriptTags)
        {
            Page page = (Page)HttpContext.Current.Handler;
            page.ClientScript.RegisterStartupScript(type, key, script, addScriptTags);
        }

        private static string ClientScript()
        {
            if (clientScript == null)
            {
                using (StreamReader reader = new StreamReader(typeof(Manager).Assembly.GetManifestResourceStream("Anthem.AnthemStub.js")))
                {
                    clientScript = reader.ReadToEnd();
                }
            }
            return clientScript;
        }

        // Answers a call posted by AnthemStub.call: fields __AnthemTarget, __AnthemMethod, __AnthemArgs.
        private static void Answer(Page page, List<object> targets)
        {
            string method = page.Request.Form["__AnthemMethod"];
            if (method == null) return;
            string id = page.Request.Form["__AnthemTarget"] ?? "";

            Dictionary<string, object> answer = new Dictionary<string, object>();
            answer["value"] = null;
            answer["error"] = null;
            JavaScriptSerializer json = new JavaScriptSerializer();
            try
            {
                object target = targets.Find(t => id == "" ? t is Page
                    : t is Control && (((Control)t).UniqueID == id || ((Control)t).ClientID == id));
                if (target == null) throw new ArgumentException("No registered target '" + id + "'");
                MethodInfo mi = Array.Find(target.GetType().GetMethods(),
                    m => m.Name == method && m.IsDefined(typeof(MethodAttribute), true));
                if (mi == null) throw new ArgumentException("No [Anthem.Method] '" + method + "' on '" + id + "'");

                IList args = (IList)json.DeserializeObject(page.Request.Form["__AnthemArgs"] ?? "[]");
                ParameterInfo[] ps = mi.GetParameters();
                object[] values = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    object arg = i < args.Count ? args[i] : null;
                    Type type = ps[i].ParameterType;
                    values[i] = arg == null ? (type.IsValueType ? Activator.CreateInstance(type) : null)
                        : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                }
                answer["value"] = ToJson(mi.Invoke(target, values));
            }
            catch (Exception e)
            {
                answer["error"] = (e is TargetInvocationException ? e.InnerException : e).Message;
            }

            HttpResponse response = page.Response;
            response.Clear();
            response.ContentType = "application/json";
            response.ContentEncoding = Encoding.UTF8;
            response.Charset = "utf-8";
            response.Write(json.Serialize(answer));
            response.End();
        }

        // A DataTable becomes a list of {column: value} rows; DBNull becomes null, a date "yyyy-MM-dd HH:mm:ss".
        private static object ToJson(object value)
        {
            DataTable dt = value as DataTable;
            if (dt == null)
            {
                if (value is DBNull) return null;
                if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                return value;
            }
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            foreach (DataRow row in dt.Rows)
            {
                Dictionary<string, object> item = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns) item[col.ColumnName] = ToJson(row[col]);
                rows.Add(item);
            }
            return rows;
        }
    }
}
