<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Logs_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看日志</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看日志" /></h3>
    <table>
        <tr><td>类型</td><td><asp:Label ID="txtA_LogType" runat="server" /></td></tr>
        <tr><td>内容</td><td><asp:Label ID="txtA_LogContent" runat="server" /></td></tr>
        <tr><td>用户</td><td><asp:Label ID="txtA_LogUser" runat="server" /></td></tr>
        <tr><td>日期</td><td><asp:Label ID="txtA_LogAddDate" runat="server" /></td></tr>
    </table>
    <table id="OperateButton" runat="server">
        <tr><td><asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
