<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomOrder_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看预订</title>
    <style type="text/css">body { font-size:12px; } td { padding:2px 6px; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看预订" /></h3>
    <table>
        <tr><td>房间号：</td><td><asp:Label ID="txtA_RoomCode" runat="server" /></td></tr>
        <tr><td>房间类型：</td><td><asp:Label ID="txtA_RoomType" runat="server" /></td></tr>
        <tr><td>姓名：</td><td><asp:Label ID="txtA_Name" runat="server" /></td></tr>
        <tr><td>电话：</td><td><asp:Label ID="txtA_Tel" runat="server" /></td></tr>
        <tr><td>预抵时间：</td><td><asp:Label ID="txtA_InTime" runat="server" /></td></tr>
        <tr><td>预离时间：</td><td><asp:Label ID="txtA_LeaveTime" runat="server" /></td></tr>
        <tr><td>保留时间：</td><td><asp:Label ID="txtA_SaveTime" runat="server" /></td></tr>
        <tr><td>状态：</td><td><asp:Label ID="txtA_State" runat="server" /></td></tr>
        <tr><td>登记人：</td><td><asp:Label ID="txtA_UserName" runat="server" /></td></tr>
        <tr><td>操作时间：</td><td><asp:Label ID="txtA_AddDate" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
    </form>
</body>
</html>
