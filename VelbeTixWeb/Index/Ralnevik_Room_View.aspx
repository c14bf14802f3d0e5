<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_Room_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>房间管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看房间" /></h3>
    <table>
        <tr><td>房号：</td><td><asp:Label ID="txtA_Code" runat="server" /></td></tr>
        <tr><td>房间类型：</td><td><asp:Label ID="txtB_Name" runat="server" /> (编号 <asp:Label ID="txtA_RoomTypeID" runat="server" />)</td></tr>
        <tr><td>楼号：</td><td><asp:Label ID="txtA_Building" runat="server" /></td></tr>
        <tr><td>楼层：</td><td><asp:Label ID="txtA_Floor" runat="server" /></td></tr>
        <tr><td>电话：</td><td><asp:Label ID="txtA_Tel" runat="server" /></td></tr>
        <tr><td>门锁编码：</td><td><asp:Label ID="txtA_DoorLockCode" runat="server" /></td></tr>
        <tr><td>备注：</td><td><asp:Label ID="txtA_Remark" runat="server" /></td></tr>
        <tr><td>状态：</td><td><asp:Label ID="txtA_State" runat="server" /></td></tr>
        <tr><td>排序：</td><td><asp:Label ID="txtA_Sort" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
    </form>
</body>
</html>
