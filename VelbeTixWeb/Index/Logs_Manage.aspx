<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Logs_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>操作日志</title>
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
            window.open('Logs_View.aspx?LogId=' + ids[0], 'uiWindow', 'width=640,height=420,scrollbars=yes');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblManage" runat="server" Text="操作日志" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_LogType" runat="server" Text="类型" />
        <asp:DropDownList ID="txtA_LogType" runat="server">
            <asp:ListItem Value="" Text="=全部=" /><asp:ListItem Value="1" Text="添加" /><asp:ListItem Value="2" Text="修改" />
            <asp:ListItem Value="3" Text="删除" /><asp:ListItem Value="4" Text="登录" /><asp:ListItem Value="5" Text="离开" />
        </asp:DropDownList>
        <asp:Label ID="lblA_LogContent" runat="server" Text="内容" /> <asp:TextBox ID="txtA_LogContent" runat="server" Width="120" />
        <asp:Label ID="lblA_LogUser" runat="server" Text="用户" /> <asp:TextBox ID="txtA_LogUser" runat="server" Width="80" />
        <asp:Label ID="lblA_LogAddDate" runat="server" Text="日期" /> <asp:TextBox ID="txtA_LogAddDate_T1" runat="server" Width="80" /> - <asp:TextBox ID="txtA_LogAddDate_T2" runat="server" Width="80" />
        <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return view();" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除所选记录吗?');" />
    </div>
    <div id="LogType" runat="server">
        设为:
        <asp:Button ID="btnLogType1" runat="server" Text="添加" OnClick="btnLogType1_Click" />
        <asp:Button ID="btnLogType2" runat="server" Text="修改" OnClick="btnLogType2_Click" />
        <asp:Button ID="btnLogType3" runat="server" Text="删除" OnClick="btnLogType3_Click" />
        <asp:Button ID="btnLogType4" runat="server" Text="登录" OnClick="btnLogType4_Click" />
        <asp:Button ID="btnLogType5" runat="server" Text="离开" OnClick="btnLogType5_Click" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" OnSubSort="GridView1_SubSort">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><input type="checkbox" onclick="selectAll(this)" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFLogId" runat="server" Value='<%# Eval("A_LogId") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="类型" SortExpression="A_LogType">
                    <ItemTemplate><asp:Label ID="lblA_LogType_gv" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="内容" SortExpression="A_LogContent">
                    <ItemTemplate><asp:Label ID="lblA_LogContent_gv" runat="server" Text='<%# Eval("A_LogContent") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="用户" SortExpression="A_LogUser">
                    <ItemTemplate><asp:Label ID="lblA_LogUser_gv" runat="server" Text='<%# Eval("A_LogUser") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="日期" SortExpression="A_LogAddDate">
                    <ItemTemplate><asp:Label ID="lblA_LogAddDate_gv" runat="server" Text='<%# Eval("A_LogAddDate", "{0:yyyy-MM-dd HH:mm:ss}") %>' /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server"><velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" /></div>
    </form>
</body>
</html>
