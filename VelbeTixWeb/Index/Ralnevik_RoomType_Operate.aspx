<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomType_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>房间类型</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加房间类型" /><asp:Label ID="lblUpdate" runat="server" Text="修改房间类型" /></h3>
    <table>
        <tr><td>类型名称：</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorName1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入 类型名称!" Text="*" /></td></tr>
        <tr><td>单价：</td><td><asp:TextBox ID="txtPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorPrice1" runat="server" ControlToValidate="txtPrice" ErrorMessage="请输入 单价!" Text="*" /></td></tr>
        <tr><td>半天价：</td><td><asp:TextBox ID="txtHalfPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorHalfPrice1" runat="server" ControlToValidate="txtHalfPrice" ErrorMessage="请输入 半天价!" Text="*" /></td></tr>
        <tr><td>钟点价：</td><td><asp:TextBox ID="txtHourPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorHourPrice1" runat="server" ControlToValidate="txtHourPrice" ErrorMessage="请输入 钟点价!" Text="*" /></td></tr>
        <tr><td>床位：</td><td><asp:TextBox ID="txtBadNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorBadNumber1" runat="server" ControlToValidate="txtBadNumber" ErrorMessage="请输入 床位!" Text="*" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="txtSort" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorSort1" runat="server" ControlToValidate="txtSort" ErrorMessage="请输入 排序!" Text="*" /> (-1 为自动)</td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" CausesValidation="false" />
    </form>
</body>
</html>
