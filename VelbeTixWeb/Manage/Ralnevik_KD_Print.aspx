<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_KD_Print" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>押金单</title>
    <style type="text/css">body { font-size:12px; } td { padding:3px 8px; border:1px solid #000; } table { border-collapse:collapse; }</style>
</head>
<body onload="window.print()">
    <form id="form1" runat="server">
    <h3>入住押金单</h3>
    <table>
        <tr><td>账单号</td><td><asp:Label ID="Label9" runat="server" /></td><td>房间号</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>房价</td><td><asp:Label ID="Label2" runat="server" /></td><td>押金</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>金额</td><td><asp:Label ID="Label4" runat="server" /></td><td>人民币(大写)</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
        <tr><td>入住时间</td><td><asp:Label ID="Label6" runat="server" /></td><td>离店时间</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
        <tr><td>经办人</td><td><asp:Label ID="Label8" runat="server" /></td><td>日期</td><td><asp:Label ID="Label10" runat="server" /></td></tr>
    </table>
    <p>宾客签名：</p>
    </form>
</body>
</html>
