namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomIn_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl search;
        protected global::System.Web.UI.WebControls.Label lblA_AccountNumber;
        protected global::System.Web.UI.WebControls.TextBox txtA_AccountNumber;
        protected global::System.Web.UI.WebControls.Label lblA_RoomCode;
        protected global::System.Web.UI.WebControls.TextBox txtA_RoomCode;
        protected global::System.Web.UI.WebControls.Label lblA_PayType;
        protected global::System.Web.UI.WebControls.DropDownList txtA_PayType;
        protected global::System.Web.UI.WebControls.Label lblA_GuestName;
        protected global::System.Web.UI.WebControls.TextBox txtA_GuestName;
        protected global::System.Web.UI.WebControls.Label lblA_IDCardNo;
        protected global::System.Web.UI.WebControls.TextBox txtA_IDCardNo;
        protected global::System.Web.UI.WebControls.Label lblA_Tel;
        protected global::System.Web.UI.WebControls.TextBox txtA_Tel;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl operate;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PayType;
        protected global::System.Web.UI.WebControls.Button btnPayType0;
        protected global::System.Web.UI.WebControls.Button btnPayType1;
        protected global::System.Web.UI.WebControls.Button btnPayType2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GuestSex;
        protected global::System.Web.UI.WebControls.Button btnGuestSex0;
        protected global::System.Web.UI.WebControls.Button btnGuestSex1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl IDCardType;
        protected global::System.Web.UI.WebControls.Button btnIDCardType0;
        protected global::System.Web.UI.WebControls.Button btnIDCardType1;
        protected global::System.Web.UI.WebControls.Button btnIDCardType2;
        protected global::System.Web.UI.WebControls.Button btnIDCardType3;
        protected global::System.Web.UI.WebControls.Button btnIDCardType4;
        protected global::System.Web.UI.WebControls.Button btnIDCardType5;
        protected global::System.Web.UI.WebControls.Button btnIDCardType6;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl State;
        protected global::System.Web.UI.WebControls.Button btnState0;
        protected global::System.Web.UI.WebControls.Button btnState1;
        protected global::System.Web.UI.WebControls.Button btnState2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl content;
        protected global::VelbeTix.Web.Controls.GridView GridView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pager;
        protected global::VelbeTix.Web.Controls.Pager Pager1;
    }
}
