/*
 * Writes a script embedded in this assembly into a page as a client script block, keyed by
 * className, so repeated calls for one page add it only once.
 */
using System;
using System.IO;
using System.Web.UI;

namespace VelbeTix.Web.Controls
{
    /// <summary>
    /// 控件的客户端脚本(嵌入的资源)
    /// </summary>
    public class WebSource
    {
        /// <summary>
        /// 把嵌入的脚本 resource(定义 className)加入页面, 每页一次
        /// </summary>
        public static void AddControls(string resource, string className, Page page)
        {
            if (page.ClientScript.IsClientScriptBlockRegistered(typeof(WebSource), className)) return;
            using (Stream s = typeof(WebSource).Assembly.GetManifestResourceStream(resource))
            {
                // A missing resource gives a null stream, and then nothing is registered.
                if (s == null) return;
                page.ClientScript.RegisterClientScriptBlock(typeof(WebSource), className, new StreamReader(s).ReadToEnd(), true);
            }
        }
    }
}
