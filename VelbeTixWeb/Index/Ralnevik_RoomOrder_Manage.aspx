<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomOrder_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>预订管理</title>
    <style type="text/css">body { font-size:12px; }</style>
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
    <h3><asp:Label ID="lblManage" runat="server" Text="预订管理" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_RoomCode" runat="server" Text="房间号：" /><asp:TextBox ID="txtA_RoomCode" runat="server" Width="60" />
        <asp:Label ID="lblA_Name" runat="server" Text="姓名：" /><asp:TextBox ID="txtA_Name" runat="server" Width="80" />
        <asp:Label ID="lblA_Tel" runat="server" Text="电话：" /><asp:TextBox ID="txtA_Tel" runat="server" Width="90" />
        <asp:Label ID="lblA_InTime" runat="server" Text="预抵时间：" /><asp:TextBox ID="txtA_InTime_T1" runat="server" Width="80" />-<asp:TextBox ID="txtA_InTime_T2" runat="server" Width="80" />
        <asp:Label ID="lblA_State" runat="server" Text="状态：" /><asp:DropDownList ID="txtA_State" runat="server">
            <asp:ListItem Value="">全部</asp:ListItem><asp:ListItem>预订中</asp:ListItem><asp:ListItem>已入住</asp:ListItem><asp:ListItem>已过期</asp:ListItem></asp:DropDownList>
        <asp:Label ID="lblA_AddDate" runat="server" Text="操作时间：" /><asp:TextBox ID="txtA_AddDate_T1" runat="server" Width="80" />-<asp:TextBox ID="txtA_AddDate_T2" runat="server" Width="80" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的记录吗?');" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return View('Ralnevik_RoomOrder_View.aspx');" />
    </div>
    <div id="State" runat="server">
        <asp:Button ID="btnState0" runat="server" Text="预订中" CommandArgument="预订中" OnClick="btnState_Click" />
        <asp:Button ID="btnState1" runat="server" Text="已入住" CommandArgument="已入住" OnClick="btnState_Click" />
        <asp:Button ID="btnState2" runat="server" Text="已过期" CommandArgument="已过期" OnClick="btnState_Click" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSubSort="GridView1_SubSort" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFID" runat="server" Value='<%# Eval("A_ID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="房间号" DataField="A_RoomCode" SortExpression="A_RoomCode" />
                <asp:BoundField HeaderText="房间类型" DataField="A_RoomType" SortExpression="A_RoomType" />
                <asp:BoundField HeaderText="姓名" DataField="A_Name" SortExpression="A_Name" />
                <asp:BoundField HeaderText="电话" DataField="A_Tel" SortExpression="A_Tel" />
                <asp:BoundField HeaderText="预抵时间" DataField="A_InTime" SortExpression="A_InTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="预离时间" DataField="A_LeaveTime" SortExpression="A_LeaveTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="保留时间" DataField="A_SaveTime" SortExpression="A_SaveTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="状态" DataField="A_State" SortExpression="A_State" />
                <asp:BoundField HeaderText="登记人" DataField="A_UserName" SortExpression="A_UserName" />
                <asp:BoundField HeaderText="操作时间" DataField="A_AddDate" SortExpression="A_AddDate" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server">
        <velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" />
    </div>
    </form>
</body>
</html>
