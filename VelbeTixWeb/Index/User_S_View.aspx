<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._User_S_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看用户</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看用户" /></h3>
    <table>
        <tr><td>用户编号</td><td><asp:Label ID="txtA_UserNo_S" runat="server" /></td></tr>
        <tr><td>姓名</td><td><asp:Label ID="txtA_UserName_S" runat="server" /></td></tr>
        <tr><td>简码</td><td><asp:Label ID="txtA_UserShortName_S" runat="server" /></td></tr>
        <tr><td>类型</td><td><asp:Label ID="txtA_UserType_S" runat="server" /></td></tr>
        <tr><td>用户组</td><td><asp:Label ID="txtB_GroupName_S" runat="server" /></td></tr>
        <tr><td>用户组简码</td><td><asp:Label ID="txtB_GroupShortName_S" runat="server" /></td></tr>
        <tr><td>添加日期</td><td><asp:Label ID="txtA_UserAddDate_S" runat="server" /></td></tr>
    </table>
    <table id="OperateButton" runat="server">
        <tr><td><asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
