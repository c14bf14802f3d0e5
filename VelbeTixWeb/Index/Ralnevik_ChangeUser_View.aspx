<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_ChangeUser_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交班记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <b><asp:Label ID="lblView" runat="server" Text="查看交班记录" /></b>
    <table>
        <tr><td>交班员工：</td><td><asp:Label ID="txtA_NowUserName" runat="server" /></td></tr>
        <tr><td>交班时间：</td><td><asp:Label ID="txtA_NowDate" runat="server" /></td></tr>
        <tr><td>本班应交接金额：</td><td><asp:Label ID="txtA_NowShouldAmount" runat="server" /></td></tr>
        <tr><td>上交财务金额：</td><td><asp:Label ID="txtA_NowUpAmount" runat="server" /></td></tr>
        <tr><td>财务下放金额：</td><td><asp:Label ID="txtA_NowDownAmount" runat="server" /></td></tr>
    </table>
    <div id="Div1" runat="server">
    <table>
        <tr><td>本班开房数量：</td><td><asp:Label ID="txtA_NowOpenNumber" runat="server" /></td></tr>
        <tr><td>本班结账数量：</td><td><asp:Label ID="txtA_NowCloseNumber" runat="server" /></td></tr>
        <tr><td>本班收取押金总金额：</td><td><asp:Label ID="txtA_NowSumDeposit" runat="server" /></td></tr>
        <tr><td>本班退还押金总金额：</td><td><asp:Label ID="txtA_NowBackSumDeposit" runat="server" /></td></tr>
        <tr><td>本班当前押金余额：</td><td><asp:Label ID="txtA_NowBalanceDeposit" runat="server" /></td></tr>
        <tr><td>结账补差金额：</td><td><asp:Label ID="txtA_NowReserveAmount" runat="server" /></td></tr>
        <tr><td>本班结算营业款金额：</td><td><asp:Label ID="txtA_NowBusinessAmount" runat="server" /></td></tr>
        <tr><td>接班员工：</td><td><asp:Label ID="txtA_UserName" runat="server" /></td></tr>
        <tr><td>前班转到本班金额：</td><td><asp:Label ID="txtA_Amount" runat="server" /></td></tr>
    </table>
    </div>
    <div id="Div2" runat="server">
    <table>
        <tr><td>转到下班金额：</td><td><asp:Label ID="txtA_NextAmount" runat="server" /></td></tr>
        <tr><td>状态：</td><td><asp:Label ID="txtA_State" runat="server" /></td></tr>
    </table>
    </div>
    <asp:Button ID="btnClose" runat="server" Text="返回" OnClick="btnClose_Click" />
    </form>
</body>
</html>
