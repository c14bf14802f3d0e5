<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_ChangeUser_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交班记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <b><asp:Label ID="lblInsert" runat="server" Text="添加交班记录" /><asp:Label ID="lblUpdate" runat="server" Text="修改交班记录" /></b>
    <table>
        <tr><td>交班员工：</td><td><asp:TextBox ID="txtNowUserName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowUserName1" runat="server" ControlToValidate="txtNowUserName" ErrorMessage="请输入 交班员工" Text="*" /></td></tr>
        <tr><td>交班时间：</td><td><asp:TextBox ID="txtNowDate" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowDate1" runat="server" ControlToValidate="txtNowDate" ErrorMessage="请输入 交班时间" Text="*" /></td></tr>
        <tr><td>本班应交接金额：</td><td><asp:TextBox ID="txtNowShouldAmount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowShouldAmount1" runat="server" ControlToValidate="txtNowShouldAmount" ErrorMessage="请输入 本班应交接金额" Text="*" /></td></tr>
        <tr><td>上交财务金额：</td><td><asp:TextBox ID="txtNowUpAmount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowUpAmount1" runat="server" ControlToValidate="txtNowUpAmount" ErrorMessage="请输入 上交财务金额" Text="*" /></td></tr>
        <tr><td>财务下放金额：</td><td><asp:TextBox ID="txtNowDownAmount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowDownAmount1" runat="server" ControlToValidate="txtNowDownAmount" ErrorMessage="请输入 财务下放金额" Text="*" /></td></tr>
        <tr><td>本班开房数量：</td><td><asp:TextBox ID="txtNowOpenNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowOpenNumber1" runat="server" ControlToValidate="txtNowOpenNumber" ErrorMessage="请输入 本班开房数量" Text="*" /></td></tr>
        <tr><td>本班结账数量：</td><td><asp:TextBox ID="txtNowCloseNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowCloseNumber1" runat="server" ControlToValidate="txtNowCloseNumber" ErrorMessage="请输入 本班结账数量" Text="*" /></td></tr>
        <tr><td>本班收取押金总金额：</td><td><asp:TextBox ID="txtNowSumDeposit" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowSumDeposit1" runat="server" ControlToValidate="txtNowSumDeposit" ErrorMessage="请输入 本班收取押金总金额" Text="*" /></td></tr>
        <tr><td>本班退还押金总金额：</td><td><asp:TextBox ID="txtNowBackSumDeposit" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowBackSumDeposit1" runat="server" ControlToValidate="txtNowBackSumDeposit" ErrorMessage="请输入 本班退还押金总金额" Text="*" /></td></tr>
        <tr><td>本班当前押金余额：</td><td><asp:TextBox ID="txtNowBalanceDeposit" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowBalanceDeposit1" runat="server" ControlToValidate="txtNowBalanceDeposit" ErrorMessage="请输入 本班当前押金余额" Text="*" /></td></tr>
        <tr><td>结账补差金额：</td><td><asp:TextBox ID="txtNowReserveAmount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowReserveAmount1" runat="server" ControlToValidate="txtNowReserveAmount" ErrorMessage="请输入 结账补差金额" Text="*" /></td></tr>
        <tr><td>本班结算营业款金额：</td><td><asp:TextBox ID="txtNowBusinessAmount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNowBusinessAmount1" runat="server" ControlToValidate="txtNowBusinessAmount" ErrorMessage="请输入 本班结算营业款金额" Text="*" /></td></tr>
        <tr><td>接班员工：</td><td><asp:TextBox ID="txtUserName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUserName1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入 接班员工" Text="*" /></td></tr>
        <tr><td>前班转到本班金额：</td><td><asp:TextBox ID="txtAmount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorAmount1" runat="server" ControlToValidate="txtAmount" ErrorMessage="请输入 前班转到本班金额" Text="*" /></td></tr>
    </table>
    <div id="Div1" runat="server">
    <table>
        <tr><td>转到下班金额：</td><td><asp:TextBox ID="txtNextAmount" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNextAmount1" runat="server" ControlToValidate="txtNextAmount" ErrorMessage="请输入 转到下班金额" Text="*" /></td></tr>
        <tr><td>状态：</td><td><asp:DropDownList ID="txtState" runat="server">
                <asp:ListItem Value="未交班" Text="未交班" />
                <asp:ListItem Value="已交班" Text="已交班" />
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorState1" runat="server" ControlToValidate="txtState" ErrorMessage="请选择 状态" Text="*" /></td></tr>
    </table>
    </div>
    <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnClose" runat="server" Text="返回" OnClick="btnClose_Click" CausesValidation="false" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    </form>
</body>
</html>
