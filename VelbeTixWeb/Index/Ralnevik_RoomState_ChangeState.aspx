<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomState_ChangeState" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>房间状态</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <table>
        <tr><td>房间号：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>押金：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
        <tr><td>当前状态：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>新状态：</td><td><asp:DropDownList ID="txtState" runat="server">
                <asp:ListItem>空房</asp:ListItem>
                <asp:ListItem>占用房</asp:ListItem>
                <asp:ListItem>停用房</asp:ListItem>
                <asp:ListItem>预订房</asp:ListItem>
                <asp:ListItem>长包房</asp:ListItem>
                <asp:ListItem>打扫房</asp:ListItem>
            </asp:DropDownList></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="保存" OnClick="btnInsert_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" CausesValidation="false" OnClick="btnClose_Click" />
    </form>
</body>
</html>
