<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_ChangeUser_JiaoBan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>交接班</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <b><asp:Label ID="lblInsert" runat="server" Text="交接班" /></b>
    <div id="panel1" runat="server" visible="false">
        <table>
            <tr><td>交班员工：</td><td><asp:Label ID="lblNowUserName" runat="server" /></td>
                <td>前班转到本班金额：</td><td><asp:Label ID="lblAmount" runat="server" /></td></tr>
            <tr><td>本班开房数量：</td><td><asp:Label ID="lblNowOpenNumber" runat="server" /></td>
                <td>本班结账数量：</td><td><asp:Label ID="lblNowCloseNumber" runat="server" /></td></tr>
            <tr><td>本班收取押金总金额：</td><td><asp:Label ID="lblNowSumDeposit" runat="server" /></td>
                <td>本班退还押金总金额：</td><td><asp:Label ID="lblNowBackSumDeposit" runat="server" /></td></tr>
            <tr><td>本班当前押金余额：</td><td><asp:Label ID="lblNowBalanceDeposit" runat="server" /></td>
                <td>结账补差金额：</td><td><asp:Label ID="lblNowReserveAmount" runat="server" /></td></tr>
            <tr><td>本班结算营业款金额：</td><td><asp:Label ID="lblNowBusinessAmount" runat="server" /></td>
                <td>建议上交财务金额：</td><td><asp:Label ID="lblOpinionAmount" runat="server" /></td></tr>
            <tr><td>本班应交接金额：</td><td colspan="3"><asp:Label ID="lblNowShouldAmount" runat="server" /></td></tr>
            <tr><td>上交财务金额：</td><td><asp:TextBox ID="txtNowUpAmount" runat="server" AutoPostBack="true" OnTextChanged="txtNowUpAmount_TextChanged" /></td>
                <td>财务下放金额：</td><td><asp:TextBox ID="txtNowDownAmount" runat="server" AutoPostBack="true" OnTextChanged="txtNowDownAmount_TextChanged" /></td></tr>
            <tr><td>转到下班金额：</td><td colspan="3"><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
            <tr><td>接班员工：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td>
                <td>密码：</td><td><asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></td></tr>
        </table>
        <asp:Button ID="btnInsert" runat="server" Text="交班" OnClick="btnInsert_Click" />
        <asp:Button ID="btnClose" runat="server" Text="取消" OnClick="btnClose_Click" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
        <p>今日开单</p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="今日暂无开单">
            <Columns>
                <asp:BoundField HeaderText="客人姓名" DataField="GuestName" />
                <asp:BoundField HeaderText="房间" DataField="RoomCode" />
                <asp:BoundField HeaderText="押金" DataField="Deposit" />
            </Columns>
        </asp:GridView>
        <p>今日结帐</p>
        <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" EmptyDataText="今日暂无结帐">
            <Columns>
                <asp:BoundField HeaderText="客人姓名" DataField="GuestName" />
                <asp:BoundField HeaderText="房间" DataField="RoomCode" />
                <asp:BoundField HeaderText="应收金额" DataField="ReceivableAmount" />
            </Columns>
        </asp:GridView>
    </div>
    <div id="panel2" runat="server" visible="false">当前没有未交班的班次.</div>
    </form>
</body>
</html>
