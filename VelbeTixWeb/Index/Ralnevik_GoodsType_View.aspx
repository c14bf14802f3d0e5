<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_GoodsType_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>商品类别</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看商品类别" /></h3>
    <table>
        <tr><td>类别名称：</td><td><asp:Label ID="txtA_Name" runat="server" /></td></tr>
        <tr><td>排序：</td><td><asp:Label ID="txtA_Sort" runat="server" /></td></tr>
        <tr><td>操作日期：</td><td><asp:Label ID="txtA_AddDate" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
    </form>
</body>
</html>
