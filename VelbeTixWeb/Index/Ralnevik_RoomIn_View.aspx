<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomIn_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看住宿记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看住宿记录" /></h3>
    <table>
        <tr><td>账单号：</td><td><asp:Label ID="txtA_AccountNumber" runat="server" /></td></tr>
        <tr><td>客房号：</td><td><asp:Label ID="txtA_RoomCode" runat="server" /></td></tr>
        <tr><td>房间类型：</td><td><asp:Label ID="txtA_RoomType" runat="server" /></td></tr>
        <tr><td>预设单价：</td><td><asp:Label ID="txtA_RoomPrice" runat="server" /></td></tr>
        <tr><td>预住天数：</td><td><asp:Label ID="txtA_InDay" runat="server" /></td></tr>
        <tr><td>押金：</td><td><asp:Label ID="txtA_Deposit" runat="server" /></td></tr>
        <tr><td>钟点房：</td><td><asp:Label ID="txtA_IsHour" runat="server" /></td></tr>
        <tr><td>打折比例：</td><td><asp:Label ID="txtA_DiscountPercentage" runat="server" /></td></tr>
        <tr><td>实际单价：</td><td><asp:Label ID="txtA_Price" runat="server" /></td></tr>
        <tr><td>宾客人数：</td><td><asp:Label ID="txtA_InNumber" runat="server" /></td></tr>
        <tr><td>付款方式：</td><td><asp:Label ID="txtA_PayType" runat="server" /></td></tr>
        <tr><td>到预住天数自动提示：</td><td><asp:Label ID="txtA_IsDayPrompt" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnClose" runat="server" Text="返回" OnClick="btnClose_Click" />
    </form>
</body>
</html>
