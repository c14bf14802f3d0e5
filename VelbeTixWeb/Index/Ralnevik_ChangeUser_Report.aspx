<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_ChangeUser_Report" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交班报表</title>
</head>
<body>
    <form id="form1" runat="server">
    <b><asp:Label ID="lblManage" runat="server" Text="交班报表" /></b>
    <div id="content" runat="server">
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="很抱歉!暂时没有记录!">
            <Columns>
                <asp:BoundField HeaderText="交班员工" DataField="NowUserName" />
                <asp:BoundField HeaderText="接班时间" DataField="OpenDate" />
                <asp:BoundField HeaderText="交班时间" DataField="CloseDate" />
                <asp:BoundField HeaderText="开房数量" DataField="NowOpenNumber" />
                <asp:BoundField HeaderText="结账数量" DataField="NowCloseNumber" />
                <asp:BoundField HeaderText="收取押金" DataField="NowSumDeposit" />
                <asp:BoundField HeaderText="退还押金" DataField="NowBackSumDeposit" />
                <asp:BoundField HeaderText="押金余额" DataField="NowBalanceDeposit" />
                <asp:BoundField HeaderText="结账补差" DataField="NowReserveAmount" />
                <asp:BoundField HeaderText="营业款" DataField="NowBusinessAmount" />
                <asp:BoundField HeaderText="前班转入" DataField="Amount" />
                <asp:BoundField HeaderText="上交财务" DataField="NowUpAmount" />
                <asp:BoundField HeaderText="财务下放" DataField="NowDownAmount" />
                <asp:BoundField HeaderText="转到下班" DataField="NextAmount" />
                <asp:BoundField HeaderText="接班员工" DataField="UserName" />
                <asp:BoundField HeaderText="状态" DataField="State" />
                <asp:HyperLinkField Text="明细" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="Ralnevik_ChangeUser_Report.aspx?ID={0}" />
            </Columns>
        </asp:GridView>
        <p>本班住宿明细</p>
        <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" EmptyDataText="本班暂无开单或结帐">
            <Columns>
                <asp:BoundField HeaderText="房间" DataField="RoomCode" />
                <asp:BoundField HeaderText="客人姓名" DataField="GuestName" />
                <asp:BoundField HeaderText="入住时间" DataField="InTime" />
                <asp:BoundField HeaderText="离店时间" DataField="LeaveTime" />
                <asp:BoundField HeaderText="押金" DataField="Deposit" />
                <asp:BoundField HeaderText="应收金额" DataField="ReceivableAmount" />
                <asp:BoundField HeaderText="实收金额" DataField="PayAmount" />
                <asp:BoundField HeaderText="状态" DataField="State" />
                <asp:BoundField HeaderText="操作员" DataField="UserName" />
            </Columns>
        </asp:GridView>
    </div>
    <div id="pager" runat="server"><a href="Ralnevik_ChangeUser_Report.aspx">全部班次</a></div>
    </form>
</body>
</html>
