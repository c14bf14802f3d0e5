<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Group_S_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看用户组</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看用户组" /></h3>
    <table>
        <tr><td>名称</td><td><asp:Label ID="txtA_GroupName_S" runat="server" /></td></tr>
        <tr><td>简码</td><td><asp:Label ID="txtA_GroupShortName_S" runat="server" /></td></tr>
        <tr><td>添加日期</td><td><asp:Label ID="txtA_GroupAddDate_S" runat="server" /></td></tr>
    </table>
    <table id="OperateButton" runat="server">
        <tr><td><asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
