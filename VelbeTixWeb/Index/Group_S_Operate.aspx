<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Group_S_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>用户组</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加用户组" /><asp:Label ID="lblUpdate" runat="server" Text="修改用户组" /></h3>
    <asp:HiddenField ID="HFGroupId_S" runat="server" />
    <table>
        <tr><td>名称</td><td><asp:TextBox ID="txtGroupName_S" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorGroupName_S1" runat="server" ControlToValidate="txtGroupName_S" ErrorMessage="请输入名称!" Text="*" /></td></tr>
        <tr><td>简码</td><td><asp:TextBox ID="txtGroupShortName_S" runat="server" ReadOnly="true" /> (按名称自动生成)</td></tr>
        <tr><td>添加日期</td><td><asp:TextBox ID="txtGroupAddDate_S" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorGroupAddDate_S1" runat="server" ControlToValidate="txtGroupAddDate_S" ErrorMessage="请输入添加日期!" Text="*" /></td></tr>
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
