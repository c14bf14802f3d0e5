/*
 * Loads and saves the site configuration object at a given file path through SerializationHelper.
 * Saves are serialized by one static lock, while loads take no lock.
 */
using System.Web;
using System.Security.Principal;
using System.Web.Security;
using System.Xml.Serialization;
using VelbeTix.Model;
using VelbeTix.Common;

namespace VelbeTix.DAL
{
    public class siteconfig
    {
        /// <summary>
        /// Static, so every siteconfig instance shares this one lock.
        /// </summary>
        static object lockHelper = new object();
        public siteconfig()
        {
        }
        /// <summary>
        /// 加载网站配置信息
        /// </summary>
        public VelbeTix.Model.siteconfig loadConfig(string configFilePath)
        {
            return (VelbeTix.Model.siteconfig)VelbeTix.Common.SerializationHelper.Load(typeof(VelbeTix.Model.siteconfig), configFilePath);
        }
        /// <summary>
        /// 保存网站配置信息
        /// </summary>
        /// <param name="model">传入的model值</param>
        /// <param name="configFilePath">文件物理路径</param>
        public VelbeTix.Model.siteconfig saveConifg(VelbeTix.Model.siteconfig model, string configFilePath)
        {
            lock (lockHelper)
            {
                VelbeTix.Common.SerializationHelper.Save(model, configFilePath);
            }
            // The saved model is returned unchanged to the caller.
            return model;
        }
    }
}
