<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomState_ChangeRoom" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>换房</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <table>
        <tr><td>原房间：</td><td><asp:TextBox ID="txtRoomCode" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomCode1" runat="server" ControlToValidate="txtRoomCode" ErrorMessage="原房间不能为空" Text="*" /></td></tr>
        <tr><td>新房间：</td><td><asp:TextBox ID="txtNewRoomCode" runat="server" AutoPostBack="true" OnTextChanged="txtNewRoomCode_TextChanged" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomType1" runat="server" ControlToValidate="txtNewRoomCode" ErrorMessage="请输入一个同类型的空房" Text="*" /></td></tr>
        <tr><td>换房方式：</td><td><asp:RadioButtonList ID="lbtnType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="lbtnType_SelectedIndexChanged">
                <asp:ListItem Value="0">同类型同价</asp:ListItem>
                <asp:ListItem Value="1">不同类型新价</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td>新房价：</td><td><asp:TextBox ID="txtRoomPrice" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsOldToNew" runat="server" Text="原房消费转入新房" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="换房" OnClick="btnInsert_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" CausesValidation="false" OnClick="btnClose_Click" />
    </form>
</body>
</html>
