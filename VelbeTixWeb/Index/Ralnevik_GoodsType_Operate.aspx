<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_GoodsType_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>商品类别</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加商品类别" /><asp:Label ID="lblUpdate" runat="server" Text="修改商品类别" /></h3>
    <table>
        <tr><td>类别名称：</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorName1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入 类别名称!" Text="*" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="txtSort" runat="server" /> (-1 为自动)</td></tr>
        <tr><td>操作日期：</td><td><asp:TextBox ID="txtAddDate" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorAddDate1" runat="server" ControlToValidate="txtAddDate" ErrorMessage="请输入 操作日期!" Text="*" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" CausesValidation="false" />
    </form>
</body>
</html>
