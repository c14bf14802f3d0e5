namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomState_YD_Window
    {
        protected global::System.Web.UI.WebControls.Repeater rpt_order;
    }
}
