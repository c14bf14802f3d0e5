<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Logs_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>日志</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加日志" /><asp:Label ID="lblUpdate" runat="server" Text="修改日志" /></h3>
    <asp:HiddenField ID="HFLogId" runat="server" />
    <table>
        <tr><td>类型</td><td><asp:DropDownList ID="txtLogType" runat="server">
                <asp:ListItem Value="1" Text="添加" /><asp:ListItem Value="2" Text="修改" /><asp:ListItem Value="3" Text="删除" />
                <asp:ListItem Value="4" Text="登录" /><asp:ListItem Value="5" Text="离开" /></asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorLogType1" runat="server" ControlToValidate="txtLogType" ErrorMessage="请选择类型!" Text="*" /></td></tr>
        <tr><td>内容</td><td><asp:TextBox ID="txtLogContent" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
        <tr><td>用户</td><td><asp:TextBox ID="txtLogUser" runat="server" /></td></tr>
        <tr><td>日期</td><td><asp:TextBox ID="txtLogAddDate" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorLogAddDate1" runat="server" ControlToValidate="txtLogAddDate" ErrorMessage="请输入日期!" Text="*" /></td></tr>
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
