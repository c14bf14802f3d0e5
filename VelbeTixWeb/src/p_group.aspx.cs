using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VelbeTix.DAL;
using VelbeTix.Model;

namespace VelbeTix.Web
{
    /// <summary>
    /// 权限分组 - 分配
    /// </summary>
    public partial class _p_group : System.Web.UI.Page
    {
        /// <summary>
        /// 页面初始化加载事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Safe.InitManage();
        }
    }
}
