<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._User_S_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>用户</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加用户" /><asp:Label ID="lblUpdate" runat="server" Text="修改用户" /></h3>
    <asp:HiddenField ID="HFUserId_S" runat="server" />
    <table>
        <tr><td>用户编号</td><td><asp:TextBox ID="txtUserNo_S" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUserNo_S1" runat="server" ControlToValidate="txtUserNo_S" ErrorMessage="请输入用户编号!" Text="*" /></td></tr>
        <tr><td>密码</td><td><asp:TextBox ID="txtUserPwd_S" runat="server" TextMode="Password" /> (修改时不填则不变)</td></tr>
        <tr><td>姓名</td><td><asp:TextBox ID="txtUserName_S" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUserName_S1" runat="server" ControlToValidate="txtUserName_S" ErrorMessage="请输入姓名!" Text="*" /></td></tr>
        <tr><td>简码</td><td><asp:TextBox ID="txtUserShortName_S" runat="server" ReadOnly="true" /> (按姓名自动生成)</td></tr>
        <tr id="UserType" runat="server"><td>类型</td><td><asp:DropDownList ID="txtUserType_S" runat="server">
                <asp:ListItem Value="User" Text="普通用户" /><asp:ListItem Value="Admin" Text="管理员" /></asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUserType_S1" runat="server" ControlToValidate="txtUserType_S" ErrorMessage="请选择类型!" Text="*" /></td></tr>
        <tr><td>用户组</td><td><asp:DropDownList ID="ddlUserGroupId_S" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUserGroupId_S1" runat="server" ControlToValidate="ddlUserGroupId_S" ErrorMessage="请选择用户组!" Text="*" /></td></tr>
        <tr><td>添加日期</td><td><asp:TextBox ID="txtUserAddDate_S" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUserAddDate_S1" runat="server" ControlToValidate="txtUserAddDate_S" ErrorMessage="请输入添加日期!" Text="*" /></td></tr>
    </table>
    <table id="OperateButton" runat="server">
        <tr><td>
            <asp:Button ID="btnInsert" runat="server" Text="保存" OnClick="btnInsert_Click" />
            <asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" />
            <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" CausesValidation="false" />
        </td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    </form>
</body>
</html>
