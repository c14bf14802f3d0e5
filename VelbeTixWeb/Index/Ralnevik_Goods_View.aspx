<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_Goods_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>商品列表</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看商品" /></h3>
    <table>
        <tr><td>商品名称：</td><td><asp:Label ID="txtA_Name" runat="server" /></td></tr>
        <tr><td>商品类别：</td><td><asp:Label ID="txtB_Name" runat="server" /></td></tr>
        <tr><td>成本价：</td><td><asp:Label ID="txtA_CostPrice" runat="server" /></td></tr>
        <tr><td>预售价：</td><td><asp:Label ID="txtA_SalePrice" runat="server" /></td></tr>
        <tr><td>库存数量：</td><td><asp:Label ID="txtA_Number" runat="server" /></td></tr>
        <tr><td>报警数量：</td><td><asp:Label ID="txtA_PromptNumber" runat="server" /></td></tr>
        <tr><td>操作日期：</td><td><asp:Label ID="txtA_AddDate" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
    </form>
</body>
</html>
