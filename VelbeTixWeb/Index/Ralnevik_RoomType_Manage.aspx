<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomType_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>房间类型</title>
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
    <h3><asp:Label ID="lblManage" runat="server" Text="房间类型" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_Name" runat="server" Text="类型名称：" /><asp:TextBox ID="txtA_Name" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的记录吗?');" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return View('Ralnevik_RoomType_View.aspx');" />
        <asp:Button ID="btnUp" runat="server" Text="上移" OnClick="btnUp_Click" />
        <asp:Button ID="btnDown" runat="server" Text="下移" OnClick="btnDown_Click" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSubSort="GridView1_SubSort" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFID" runat="server" Value='<%# Eval("A_ID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="类型名称" SortExpression="A_Name"><ItemTemplate><asp:Label ID="lblA_Name_gv" runat="server" Text='<%# Eval("A_Name") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="单价" SortExpression="A_Price"><ItemTemplate><asp:Label ID="lblA_Price_gv" runat="server" Text='<%# Eval("A_Price") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="半天价" SortExpression="A_HalfPrice"><ItemTemplate><asp:Label ID="lblA_HalfPrice_gv" runat="server" Text='<%# Eval("A_HalfPrice") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="钟点价" SortExpression="A_HourPrice"><ItemTemplate><asp:Label ID="lblA_HourPrice_gv" runat="server" Text='<%# Eval("A_HourPrice") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="床位" SortExpression="A_BadNumber"><ItemTemplate><asp:Label ID="lblA_BadNumber_gv" runat="server" Text='<%# Eval("A_BadNumber") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="排序" SortExpression="A_Sort"><ItemTemplate><asp:Label ID="lblA_Sort_gv" runat="server" Text='<%# Eval("A_Sort") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server">
        <velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" />
    </div>
    </form>
</body>
</html>
