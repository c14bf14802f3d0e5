<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_Goods_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>商品列表</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加商品" /><asp:Label ID="lblUpdate" runat="server" Text="修改商品" /></h3>
    <table>
        <tr><td>商品名称：</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorName1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入 商品名称!" Text="*" /></td></tr>
        <tr><td>商品类别：</td><td><asp:DropDownList ID="ddlTypeID" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorTypeID1" runat="server" ControlToValidate="ddlTypeID" ErrorMessage="请选择 商品类别!" Text="*" /></td></tr>
        <tr><td>成本价：</td><td><asp:TextBox ID="txtCostPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorCostPrice1" runat="server" ControlToValidate="txtCostPrice" ErrorMessage="请输入 成本价!" Text="*" /></td></tr>
        <tr><td>预售价：</td><td><asp:TextBox ID="txtSalePrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorSalePrice1" runat="server" ControlToValidate="txtSalePrice" ErrorMessage="请输入 预售价!" Text="*" /></td></tr>
        <tr><td>库存数量：</td><td><asp:TextBox ID="txtNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorNumber1" runat="server" ControlToValidate="txtNumber" ErrorMessage="请输入 库存数量!" Text="*" /></td></tr>
        <tr><td>报警数量：</td><td><asp:TextBox ID="txtPromptNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorPromptNumber1" runat="server" ControlToValidate="txtPromptNumber" ErrorMessage="请输入 报警数量!" Text="*" /></td></tr>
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
