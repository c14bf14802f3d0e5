<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_RoomSplit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>拆分账单</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr>
            <td valign="top">合并的账单 (勾选要拆分的房间)<br /><asp:TreeView ID="TreeView1" runat="server" /></td>
            <td><asp:Button ID="btnAdd" runat="server" Text="拆出" OnClick="btnAdd_Click" /></td>
            <td valign="top">拆分出的房间<br /><asp:ListBox ID="ListBox2" runat="server" Rows="10" Width="120" /></td>
        </tr>
    </table>
    <asp:Button ID="btnInsert" runat="server" Text="拆分" OnClick="btnInsert_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
    </form>
</body>
</html>
