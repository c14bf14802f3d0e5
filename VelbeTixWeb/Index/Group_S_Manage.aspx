<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Group_S_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>用户组管理</title>
    <script type="text/javascript">
        var chk = [];
        // 选中行的编号
        function selectedIds() {
            var ids = [];
            for (var i = 0; i < chk.length; i++) if (document.getElementById(chk[i][0]).checked) ids.push(chk[i][1]);
            return ids;
        }
        function selectAll(box) {
            for (var i = 0; i < chk.length; i++) document.getElementById(chk[i][0]).checked = box.checked;
        }
        function view() {
            var ids = selectedIds();
            if (ids.length == 0) { alert('请选择一条记录!'); return false; }
            window.open('Group_S_View.aspx?GroupId_S=' + ids[0], 'uiWindow', 'width=520,height=300');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblManage" runat="server" Text="用户组管理" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_GroupName_S" runat="server" Text="名称" /> <asp:TextBox ID="txtA_GroupName_S" runat="server" Width="90" />
        <asp:Label ID="lblA_GroupShortName_S" runat="server" Text="简码" /> <asp:TextBox ID="txtA_GroupShortName_S" runat="server" Width="60" />
        <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return view();" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除所选记录吗?');" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" OnSubSort="GridView1_SubSort">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><input type="checkbox" onclick="selectAll(this)" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFGroupId_S" runat="server" Value='<%# Eval("A_GroupId_S") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="名称" SortExpression="A_GroupName_S">
                    <ItemTemplate><asp:Label ID="lblA_GroupName_S_gv" runat="server" Text='<%# Eval("A_GroupName_S") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="简码" SortExpression="A_GroupShortName_S">
                    <ItemTemplate><asp:Label ID="lblA_GroupShortName_S_gv" runat="server" Text='<%# Eval("A_GroupShortName_S") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="添加日期" SortExpression="A_GroupAddDate_S">
                    <ItemTemplate><asp:Label ID="lblA_GroupAddDate_S_gv" runat="server" Text='<%# Eval("A_GroupAddDate_S", "{0:yyyy-MM-dd}") %>' /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server"><velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" /></div>
    </form>
</body>
</html>
