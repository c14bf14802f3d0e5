<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomOrder_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>预订</title>
    <style type="text/css">body { font-size:12px; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加预订" /><asp:Label ID="lblUpdate" runat="server" Text="修改预订" /></h3>
    <table>
        <tr><td>房间号：</td><td><asp:TextBox ID="txtRoomCode" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomCode1" runat="server" ControlToValidate="txtRoomCode" ErrorMessage="请输入 房间号!" Text="*" /></td></tr>
        <tr><td>房间类型：</td><td><asp:TextBox ID="txtRoomType" runat="server" MaxLength="50" /></td></tr>
        <tr><td>姓名：</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorName1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入 姓名!" Text="*" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorTel1" runat="server" ControlToValidate="txtTel" ErrorMessage="请输入 电话!" Text="*" /></td></tr>
        <tr><td>预抵时间：</td><td><asp:TextBox ID="txtInTime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorInTime1" runat="server" ControlToValidate="txtInTime" ErrorMessage="请输入 预抵时间!" Text="*" /></td></tr>
        <tr><td>预离时间：</td><td><asp:TextBox ID="txtLeaveTime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorLeaveTime1" runat="server" ControlToValidate="txtLeaveTime" ErrorMessage="请输入 预离时间!" Text="*" /></td></tr>
        <tr><td>保留时间：</td><td><asp:TextBox ID="txtSaveTime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorSaveTime1" runat="server" ControlToValidate="txtSaveTime" ErrorMessage="请输入 保留时间!" Text="*" /></td></tr>
        <tr><td>状态：</td><td><asp:DropDownList ID="txtState" runat="server">
            <asp:ListItem>预订中</asp:ListItem><asp:ListItem>已入住</asp:ListItem><asp:ListItem>已过期</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>登记人：</td><td><asp:TextBox ID="txtUserName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUserName1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入 登记人!" Text="*" /></td></tr>
        <tr><td>操作时间：</td><td><asp:TextBox ID="txtAddDate" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorAddDate1" runat="server" ControlToValidate="txtAddDate" ErrorMessage="请输入 操作时间!" Text="*" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" CausesValidation="false" />
    </form>
</body>
</html>
