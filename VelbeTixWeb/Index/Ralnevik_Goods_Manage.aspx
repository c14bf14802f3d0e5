<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_Goods_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>商品列表</title>
    <script type="text/javascript">
        // 列表各行的选择框: chk[i] = [选择框ID, 记录ID]
        var chk = [];
        // 勾选行时调用
        function Manage(isAdmin) { }
        // 查看第一条选中的记录
        function View(url) {
            for (var i = 0; i < chk.length; i++) {
                if (document.getElementById(chk[i][0]).checked) { location.href = url + '?ID=' + chk[i][1]; return false; }
            }
            alert('很抱歉!请选择您要查看的记录!');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblManage" runat="server" Text="商品列表" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_Name" runat="server" Text="商品名称：" /><asp:TextBox ID="txtA_Name" runat="server" />
        <asp:Label ID="lblA_TypeID" runat="server" Text="商品类别：" /><asp:DropDownList ID="ddlA_TypeID" runat="server" />
        <asp:Label ID="lblA_AddDate" runat="server" Text="操作日期：" /><asp:TextBox ID="txtA_AddDate_T1" runat="server" Width="90" /> 至 <asp:TextBox ID="txtA_AddDate_T2" runat="server" Width="90" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的记录吗?');" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return View('Ralnevik_Goods_View.aspx');" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSubSort="GridView1_SubSort" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFID" runat="server" Value='<%# Eval("A_ID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="商品名称" SortExpression="A_Name"><ItemTemplate><asp:Label ID="lblA_Name_gv" runat="server" Text='<%# Eval("A_Name") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="商品类别" SortExpression="B_Name"><ItemTemplate><asp:Label ID="lblB_Name_gv" runat="server" Text='<%# Eval("B_Name") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="成本价" SortExpression="A_CostPrice"><ItemTemplate><asp:Label ID="lblA_CostPrice_gv" runat="server" Text='<%# Eval("A_CostPrice") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="预售价" SortExpression="A_SalePrice"><ItemTemplate><asp:Label ID="lblA_SalePrice_gv" runat="server" Text='<%# Eval("A_SalePrice") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="库存数量" SortExpression="A_Number"><ItemTemplate><asp:Label ID="lblA_Number_gv" runat="server" Text='<%# Eval("A_Number") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="报警数量" SortExpression="A_PromptNumber"><ItemTemplate><asp:Label ID="lblA_PromptNumber_gv" runat="server" Text='<%# Eval("A_PromptNumber") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作日期" SortExpression="A_AddDate"><ItemTemplate><asp:Label ID="lblA_AddDate_gv" runat="server" Text='<%# Eval("A_AddDate", "{0:yyyy-MM-dd}") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server">
        <velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" />
    </div>
    </form>
</body>
</html>
