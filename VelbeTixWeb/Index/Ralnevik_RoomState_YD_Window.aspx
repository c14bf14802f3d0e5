<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomState_YD_Window" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>预订入住</title>
    <style type="text/css">body { font-size:12px; } td, th { padding:2px 4px; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <p>选择一条预订办理入住：</p>
    <table>
        <tr><th></th><th>姓名</th><th>电话</th><th>预抵时间</th><th>预离时间</th><th>保留时间</th></tr>
        <asp:Repeater ID="rpt_order" runat="server">
            <ItemTemplate><tr><td><asp:CheckBox ID="chk" runat="server" /><asp:HiddenField ID="OrderID" runat="server" Value='<%# Eval("ID") %>' /></td><td><%# HttpUtility.HtmlEncode(Eval("Name")) %></td><td><%# HttpUtility.HtmlEncode(Eval("Tel")) %></td><td><%# Eval("InTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("LeaveTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("SaveTime", "{0:yyyy-MM-dd HH:mm}") %></td></tr></ItemTemplate>
        </asp:Repeater>
    </table>
    <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
    <asp:Button ID="btnNO" runat="server" Text="取消" OnClick="btnNO_Click" />
    </form>
</body>
</html>
