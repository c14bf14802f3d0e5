<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_JD_Print" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>结帐单</title>
</head>
<body onload="window.print();">
    <h3>结帐单</h3>
    <table>
        <tr><td>宾客姓名：</td><td><asp:Label ID="lbGuestName" runat="server" /></td><td>房间号：</td><td><asp:Label ID="lbRoomCode" runat="server" /></td></tr>
        <tr><td>账单号：</td><td><asp:Label ID="lbAccountNumber" runat="server" /></td><td>房价：</td><td><asp:Label ID="lbRoomPrice" runat="server" /></td></tr>
        <tr><td>付款方式：</td><td><asp:Label ID="lbPayType" runat="server" /></td><td>抵店日期：</td><td><asp:Label ID="lbInTime1" runat="server" /></td></tr>
        <tr><td>入住时间：</td><td><asp:Label ID="lbInTime2" runat="server" /></td><td>离店时间：</td><td><asp:Label ID="lbLeaveTime" runat="server" /></td></tr>
    </table>
    <table border="1" cellspacing="0" cellpadding="3">
        <tr><th>房间号</th><th>项目</th><th>数量</th><th>单价</th><th>押金</th><th>应收</th><th>实收</th></tr>
        <asp:Repeater ID="rpItem" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("RoomCode") %></td><td><%# Eval("Name") %></td><td><%# Eval("Number") %></td><td><%# Eval("Price") %></td><td><%# Eval("Deposit") %></td><td><%# Eval("ReceivableAmount") %></td><td><%# Eval("ActualAmount") %></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        <tr><td colspan="4">合计</td><td><asp:Label ID="lbTotalCredits" runat="server" /></td><td><asp:Label ID="lbTotalDebits" runat="server" /></td><td></td></tr>
    </table>
    <p>消费：<asp:Label ID="lbDebits" runat="server" /> 押金：<asp:Label ID="lbCredits" runat="server" /> 余额：<asp:Label ID="lbBalance" runat="server" /></p>
    <p>收银员：<asp:Label ID="lbUserName" runat="server" /> 宾客签名：<asp:Label ID="lbCustomerSign" runat="server" /></p>
</body>
</html>
