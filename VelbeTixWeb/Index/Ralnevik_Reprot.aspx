<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_Reprot" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>营业报表</title>
    <script type="text/javascript">
        function uiGet(id) { return document.getElementById(id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table style="width:100%">
        <tr>
            <td style="width:130px;vertical-align:top">
                <asp:ListBox ID="ListBox1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" Rows="3">
                    <asp:ListItem>本日营业额报表</asp:ListItem>
                    <asp:ListItem>本月营业额报表</asp:ListItem>
                    <asp:ListItem>本年营业额报表</asp:ListItem>
                </asp:ListBox>
            </td>
            <td><iframe id="reprot" style="width:100%;height:420px;border:0"></iframe></td>
        </tr>
    </table>
    </form>
</body>
</html>
