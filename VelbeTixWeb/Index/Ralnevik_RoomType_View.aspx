<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomType_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>房间类型</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看房间类型" /></h3>
    <table>
        <tr><td>类型名称：</td><td><asp:Label ID="txtA_Name" runat="server" /></td></tr>
        <tr><td>单价：</td><td><asp:Label ID="txtA_Price" runat="server" /></td></tr>
        <tr><td>半天价：</td><td><asp:Label ID="txtA_HalfPrice" runat="server" /></td></tr>
        <tr><td>钟点价：</td><td><asp:Label ID="txtA_HourPrice" runat="server" /></td></tr>
        <tr><td>床位：</td><td><asp:Label ID="txtA_BadNumber" runat="server" /></td></tr>
        <tr><td>排序：</td><td><asp:Label ID="txtA_Sort" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
    </form>
</body>
</html>
