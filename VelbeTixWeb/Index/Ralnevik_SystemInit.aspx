<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_SystemInit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>系统初始化</title>
</head>
<body>
    <form id="form1" runat="server">
    <b><asp:Label ID="lblUpdate" runat="server" Text="系统初始化: 清除所选数据" /></b>
    <p>
        <asp:CheckBox ID="chk1" runat="server" Text="住宿记录" /><br />
        <asp:CheckBox ID="chk2" runat="server" Text="预订记录" /><br />
        <asp:CheckBox ID="chk3" runat="server" Text="交班记录" /><br />
        <asp:CheckBox ID="chk4" runat="server" Text="房间及房间类型" />
    </p>
    <table>
        <tr><td>管理员帐号：</td><td><asp:TextBox ID="txtUser" runat="server" /></td></tr>
        <tr><td>密码：</td><td><asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:Button ID="btnInsert" runat="server" Text="清除数据" OnClick="btnInsert_Click" />
    </form>
</body>
</html>
