<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomIn_Left" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>房间信息</title>
    <style type="text/css">body { font-size:12px; margin:4px; } td { padding:2px 4px; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><td>房间号：</td><td><asp:Label ID="lblRoomCode" runat="server" /></td></tr>
        <tr><td>房间类型：</td><td><asp:Label ID="lblRoomType" runat="server" /></td></tr>
        <tr><td>楼号：</td><td><asp:Label ID="lblBuilding" runat="server" /></td></tr>
        <tr><td>房价：</td><td><asp:Label ID="lblRoomPrice" runat="server" /></td></tr>
        <tr><td>宾客：</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
        <tr><td>电话：</td><td><asp:Label ID="lblTel" runat="server" /></td></tr>
        <tr><td>入住时间：</td><td><asp:Label ID="lblInTime" runat="server" /></td></tr>
        <tr><td>押金：</td><td><asp:Label ID="lblDeposit" runat="server" /></td></tr>
        <tr><td>计费单价：</td><td><asp:Label ID="lblPrice" runat="server" /></td></tr>
        <tr><td>已产生房费：</td><td><asp:Label ID="lblReceivableAmount" runat="server" /></td></tr>
    </table>
    </form>
</body>
</html>
