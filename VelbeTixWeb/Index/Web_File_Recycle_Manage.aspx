<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Web_File_Recycle_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>文件回收站</title>
    <script type="text/javascript">
        var chk = [];
        // 查看选中的第一条记录
        function viewSelected() {
            for (var i = 0; i < chk.length; i++) {
                if (document.getElementById(chk[i][0]).checked) { location.href = 'Web_File_Recycle_View.aspx?FileId=' + chk[i][1]; return false; }
            }
            alert('请选择一条记录!');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblManage" runat="server" Text="文件回收站" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_FileName" runat="server" Text="文件名称" /> <asp:TextBox ID="txtA_FileName" runat="server" />
        <asp:Label ID="lblA_FilePath" runat="server" Text="文件路径" /> <asp:TextBox ID="txtA_FilePath" runat="server" />
        <asp:Label ID="lblA_FileAddDate" runat="server" Text="回收日期" /> <asp:TextBox ID="txtA_FileAddDate_T1" runat="server" Width="90" /> 至 <asp:TextBox ID="txtA_FileAddDate_T2" runat="server" Width="90" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的记录吗?');" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return viewSelected();" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSubSort="GridView1_SubSort" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" />
                        <asp:HiddenField ID="HFFileId" runat="server" Value='<%# Eval("A_FileId") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="文件名称" SortExpression="A_FileName">
                    <ItemTemplate><asp:Label ID="lblA_FileName_gv" runat="server" Text='<%# Eval("A_FileName") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="文件大小" DataField="A_FileSize" SortExpression="A_FileSize" />
                <asp:TemplateField HeaderText="回收日期" SortExpression="A_FileAddDate">
                    <ItemTemplate><asp:Label ID="lblA_FileAddDate_gv" runat="server" Text='<%# Eval("A_FileAddDate") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:HyperLinkField HeaderText="下载" Text="下载" DataNavigateUrlFields="A_FileId" DataNavigateUrlFormatString="Download.aspx?action=N25_Files&id={0}" />
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server">
        <velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" />
    </div>
    </form>
</body>
</html>
