<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._User_S_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户管理</title>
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
            window.open('User_S_View.aspx?UserId_S=' + ids[0], 'uiWindow', 'width=520,height=360');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div id="search">
        用户编号 <asp:TextBox ID="txtA_UserNo_S" runat="server" Width="90" />
        姓名 <asp:TextBox ID="txtA_UserName_S" runat="server" Width="90" />
        <asp:Label ID="lblA_UserType_S" runat="server" Text="类型" /> <asp:TextBox ID="txtA_UserType_S" runat="server" Width="60" />
        用户组 <asp:DropDownList ID="ddlA_UserGroupId_S" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
    </div>
    <div id="operate">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return view();" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除所选记录吗?');" />
        <asp:Button ID="btnUserType_S0" runat="server" Text="设为管理员" OnClick="btnUserType_S0_Click" />
        <asp:Button ID="btnUserType_S1" runat="server" Text="设为普通用户" OnClick="btnUserType_S1_Click" />
    </div>
    <div id="content">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" OnSubSort="GridView1_SubSort">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><input type="checkbox" onclick="selectAll(this)" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFUserId_S" runat="server" Value='<%# Eval("A_UserId_S") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="A_UserNo_S" HeaderText="用户编号" SortExpression="A_UserNo_S" />
                <asp:BoundField DataField="A_UserName_S" HeaderText="姓名" SortExpression="A_UserName_S" />
                <asp:BoundField DataField="A_UserShortName_S" HeaderText="简码" SortExpression="A_UserShortName_S" />
                <asp:BoundField DataField="A_UserType_S" HeaderText="类型" SortExpression="A_UserType_S" />
                <asp:BoundField DataField="B_GroupName_S" HeaderText="用户组" SortExpression="B_GroupName_S" />
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager"><velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" /></div>
    </form>
</body>
</html>
