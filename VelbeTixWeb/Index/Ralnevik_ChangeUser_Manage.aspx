<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_ChangeUser_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交班记录</title>
    <script type="text/javascript">
        // 每行的复选框: chk.push([复选框id, 记录ID])
        var chk = [];
        function Manage(isAdmin) { }
        // 查看: 打开第一条选中的记录
        function View() {
            for (var i = 0; i < chk.length; i++) {
                if (document.getElementById(chk[i][0]).checked) { location.href = 'Ralnevik_ChangeUser_View.aspx?ID=' + chk[i][1]; return false; }
            }
            alert('请选择一条记录');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Label ID="lblManage" runat="server" Text="交班记录" Font-Bold="true" />
    <div id="search" runat="server">
        <asp:Label ID="lblA_NowUserName" runat="server" Text="交班员工" /> <asp:TextBox ID="txtA_NowUserName" runat="server" Width="80" />
        <asp:Label ID="lblA_NowDate" runat="server" Text="交班时间" /> <asp:TextBox ID="txtA_NowDate_T1" runat="server" Width="80" />-<asp:TextBox ID="txtA_NowDate_T2" runat="server" Width="80" />
        <asp:Label ID="lblA_UserName" runat="server" Text="接班员工" /> <asp:TextBox ID="txtA_UserName" runat="server" Width="80" />
        <asp:Label ID="lblA_State" runat="server" Text="状态" />
        <asp:DropDownList ID="txtA_State" runat="server">
            <asp:ListItem Value="" Text="=全部=" />
            <asp:ListItem Value="未交班" Text="未交班" />
            <asp:ListItem Value="已交班" Text="已交班" />
        </asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的记录吗?');" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return View();" />
        <span id="State" runat="server">
            <asp:Button ID="btnState0" runat="server" Text="设为未交班" CommandArgument="未交班" OnClick="btnState_Click" />
            <asp:Button ID="btnState1" runat="server" Text="设为已交班" CommandArgument="已交班" OnClick="btnState_Click" />
        </span>
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSubSort="GridView1_SubSort" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" />
                        <asp:HiddenField ID="HFID" runat="server" Value='<%# Eval("A_ID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="交班员工" DataField="A_NowUserName" SortExpression="A_NowUserName" />
                <asp:BoundField HeaderText="交班时间" DataField="A_NowDate" SortExpression="A_NowDate" />
                <asp:BoundField HeaderText="本班应交接金额" DataField="A_NowShouldAmount" SortExpression="A_NowShouldAmount" />
                <asp:BoundField HeaderText="上交财务金额" DataField="A_NowUpAmount" SortExpression="A_NowUpAmount" />
                <asp:BoundField HeaderText="财务下放金额" DataField="A_NowDownAmount" SortExpression="A_NowDownAmount" />
                <asp:BoundField HeaderText="接班员工" DataField="A_UserName" SortExpression="A_UserName" />
                <asp:BoundField HeaderText="前班转到本班金额" DataField="A_Amount" SortExpression="A_Amount" />
                <asp:BoundField HeaderText="状态" DataField="A_State" SortExpression="A_State" />
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server">
        <velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" />
    </div>
    </form>
</body>
</html>
