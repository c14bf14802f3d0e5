<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_Room_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>房间管理</title>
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
    <h3><asp:Label ID="lblManage" runat="server" Text="房间管理" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_Code" runat="server" Text="房号：" /><asp:TextBox ID="txtA_Code" runat="server" />
        <asp:Label ID="lblA_RoomTypeID" runat="server" Text="房间类型：" /><asp:DropDownList ID="ddlA_RoomTypeID" runat="server" />
        <asp:Label ID="lblA_Sort" runat="server" Text="排序：" /><asp:TextBox ID="txtA_Sort" runat="server" Width="60" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的记录吗?');" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return View('Ralnevik_Room_View.aspx');" />
    </div>
    <div id="State" runat="server">设置状态：
        <asp:Button ID="btnState0" runat="server" Text="空房" CommandArgument="空房" OnClick="btnState_Click" />
        <asp:Button ID="btnState1" runat="server" Text="占用房" CommandArgument="占用房" OnClick="btnState_Click" />
        <asp:Button ID="btnState2" runat="server" Text="停用房" CommandArgument="停用房" OnClick="btnState_Click" />
        <asp:Button ID="btnState3" runat="server" Text="预订房" CommandArgument="预订房" OnClick="btnState_Click" />
        <asp:Button ID="btnState4" runat="server" Text="长包房" CommandArgument="长包房" OnClick="btnState_Click" />
        <asp:Button ID="btnState5" runat="server" Text="打扫房" CommandArgument="打扫房" OnClick="btnState_Click" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSubSort="GridView1_SubSort" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFID" runat="server" Value='<%# Eval("A_ID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="A_Code" HeaderText="房号" SortExpression="A_Code" />
                <asp:BoundField DataField="B_Name" HeaderText="房间类型" SortExpression="B_Name" />
                <asp:BoundField DataField="A_Building" HeaderText="楼号" SortExpression="A_Building" />
                <asp:BoundField DataField="A_Floor" HeaderText="楼层" SortExpression="A_Floor" />
                <asp:BoundField DataField="A_Tel" HeaderText="电话" SortExpression="A_Tel" />
                <asp:BoundField DataField="A_DoorLockCode" HeaderText="门锁编码" SortExpression="A_DoorLockCode" />
                <asp:BoundField DataField="A_Remark" HeaderText="备注" SortExpression="A_Remark" />
                <asp:BoundField DataField="A_State" HeaderText="状态" SortExpression="A_State" />
                <asp:BoundField DataField="A_Sort" HeaderText="排序" SortExpression="A_Sort" />
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server">
        <velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" />
    </div>
    </form>
</body>
</html>
