/*
 * Extends the standard GridView so that a header click records the sort column and direction in
 * ViewState and raises SubSort. Pages handle SubSort by rebinding, and GetSort gives them an ORDER
 * BY fragment.
 */
using System;
using System.Web.UI.WebControls;

namespace VelbeTix.Web.Controls
{
    /// <summary>
    /// 带排序事件的 GridView: 点击列头时记下排序并触发 SubSort
    /// </summary>
    public class GridView : System.Web.UI.WebControls.GridView
    {
        /// <summary>
        /// This is the key for the control's Events list, so SubSort handlers are stored there
        /// rather than in a delegate field.
        /// </summary>
        private static readonly object EventSubSort = new object();

        public event EventHandler SubSort
        {
            add { Events.AddHandler(EventSubSort, value); }
            remove { Events.RemoveHandler(EventSubSort, value); }
        }

        public GridView()
        {
            AllowSorting = true;
        }

        /// <summary>
        /// 排序语句: 未排序时为 "", 否则为 " Order By 列 Asc|Desc"
        /// </summary>
        public string GetSort
        {
            get
            {
                object o = ViewState["SortField"];
                // For example, sorting by A_Name gives " Order By A_Name Asc". The leading space
                // allows it to be appended to a query.
                return o == null ? "" : " Order By " + o + " " + ViewState["SortOrder"];
            }
        }

        protected override void OnSorting(GridViewSortEventArgs e)
        {
            // Clicking the same column while it is Asc switches to Desc. Any other click gives
            // Asc, so repeated clicks alternate Asc, Desc, Asc.
            ViewState["SortOrder"] = (string)ViewState["SortField"] == e.SortExpression && (string)ViewState["SortOrder"] == "Asc" ? "Desc" : "Asc";
            ViewState["SortField"] = e.SortExpression;
            EventHandler handler = (EventHandler)Events[EventSubSort];
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
