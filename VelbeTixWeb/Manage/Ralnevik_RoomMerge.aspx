<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_RoomMerge" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>合并账单</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr>
            <td>在住房间<br /><asp:ListBox ID="ListBox1" runat="server" SelectionMode="Multiple" Rows="10" Width="120" /></td>
            <td>
                <asp:Button ID="btnAdd" runat="server" Text="加入" OnClick="btnAdd_Click" /><br />
                <asp:Button ID="Button2" runat="server" Text="移出" OnClick="Button2_Click" />
            </td>
            <td>合并房间 (主房间：<asp:TextBox ID="txtCode" runat="server" Width="60" />)<br /><asp:ListBox ID="ListBox2" runat="server" SelectionMode="Multiple" Rows="10" Width="120" /></td>
        </tr>
    </table>
    <asp:Button ID="btnInsert" runat="server" Text="合并" OnClick="btnInsert_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
    </form>
</body>
</html>
