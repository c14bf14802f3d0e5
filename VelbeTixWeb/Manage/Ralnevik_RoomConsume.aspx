<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_RoomConsume" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客房消费</title>
</head>
<body>
    <form id="form1" runat="server">
    <div id="error" runat="server" visible="false">很抱歉!该房间没有正在消费的入住信息,不能增加消费!</div>
    <div id="show" runat="server" visible="false">
        <asp:HiddenField ID="RoomInID" runat="server" />
        <p>房间号：<asp:Label ID="lblRoomCode" runat="server" /></p>
        <table>
            <tr>
                <td valign="top">
                    <asp:TreeView ID="TreeView1" runat="server" />
                    <asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
                </td>
                <td valign="top">
                    <div id="inputPanel" runat="server" visible="false">
                        <asp:Label ID="lblName" runat="server" /> 金额：<asp:TextBox ID="txtAmount" runat="server" Width="60" />
                        <asp:Button ID="Button2" runat="server" Text="确定" OnClick="Button2_Click" />
                        <asp:Button ID="Button3" runat="server" Text="取消" OnClick="Button3_Click" />
                    </div>
                    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无消费">
                        <Columns>
                            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="RoomCode" HeaderText="房间号" />
                            <asp:BoundField DataField="Name" HeaderText="商品" />
                            <asp:BoundField DataField="Number" HeaderText="数量" />
                            <asp:BoundField DataField="Price" HeaderText="单价" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" />
                    <asp:Button ID="btnInsert" runat="server" Text="保存" OnClick="btnInsert_Click" />
                </td>
            </tr>
        </table>
    </div>
    </form>
</body>
</html>
