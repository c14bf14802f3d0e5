namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomIn_Operate
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFID;
        protected global::System.Web.UI.WebControls.Label lblInsert;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.TextBox txtAccountNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorAccountNumber1;
        protected global::System.Web.UI.WebControls.TextBox txtRoomCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorRoomCode1;
        protected global::System.Web.UI.WebControls.TextBox txtRoomType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorRoomType1;
        protected global::System.Web.UI.WebControls.TextBox txtRoomPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorRoomPrice1;
        protected global::System.Web.UI.WebControls.TextBox txtInDay;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorInDay1;
        protected global::System.Web.UI.WebControls.TextBox txtInTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorInTime1;
        protected global::System.Web.UI.WebControls.TextBox txtLeaveTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLeaveTime1;
        protected global::System.Web.UI.WebControls.TextBox txtDeposit;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorDeposit1;
        protected global::System.Web.UI.WebControls.CheckBox chkIsHour;
        protected global::System.Web.UI.WebControls.TextBox txtDiscountPercentage;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorDiscountPercentage1;
        protected global::System.Web.UI.WebControls.TextBox txtNumber;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPrice1;
        protected global::System.Web.UI.WebControls.TextBox txtInNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorInNumber1;
        protected global::System.Web.UI.WebControls.DropDownList txtPayType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPayType1;
        protected global::System.Web.UI.WebControls.CheckBox chkIsDayPrompt;
        protected global::System.Web.UI.WebControls.CheckBox chkIsSecret;
        protected global::System.Web.UI.WebControls.CheckBox chkIsPrint;
        protected global::System.Web.UI.WebControls.TextBox txtGuestType;
        protected global::System.Web.UI.WebControls.TextBox txtGuestName;
        protected global::System.Web.UI.WebControls.DropDownList txtGuestSex;
        protected global::System.Web.UI.WebControls.DropDownList txtIDCardType;
        protected global::System.Web.UI.WebControls.TextBox txtIDCardNo;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.TextBox txtGuestFrom;
        protected global::System.Web.UI.WebControls.TextBox txtGuestCompany;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.TextBox txtOther;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tr;
        protected global::System.Web.UI.WebControls.CheckBox chkIsCard;
        protected global::System.Web.UI.WebControls.CheckBox chkIsFree;
        protected global::System.Web.UI.WebControls.CheckBox chkIsBack;
        protected global::System.Web.UI.WebControls.CheckBox chkIsRefund;
        protected global::System.Web.UI.WebControls.CheckBox chkIsInvoice;
        protected global::System.Web.UI.WebControls.TextBox txtReceivableAmount;
        protected global::System.Web.UI.WebControls.TextBox txtActualAmount;
        protected global::System.Web.UI.WebControls.TextBox txtPayAmount;
        protected global::System.Web.UI.WebControls.DropDownList txtState;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtAddDate;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
