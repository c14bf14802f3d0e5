<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomState_YD" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>预订</title>
    <style type="text/css">body { font-size:12px; } td, th { padding:2px 4px; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="房间预订" /></h3>
    <table>
        <tr><td>房间号：</td><td><asp:TextBox ID="txtRoomCode" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomCode1" runat="server" ControlToValidate="txtRoomCode" ErrorMessage="请输入 房间号!" Text="*" /></td></tr>
        <tr><td>房间类型：</td><td><asp:TextBox ID="txtRoomType" runat="server" /></td></tr>
        <tr><td>姓名：</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorName1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入 姓名!" Text="*" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorTel1" runat="server" ControlToValidate="txtTel" ErrorMessage="请输入 电话!" Text="*" /></td></tr>
        <tr><td>预抵时间：</td><td><asp:TextBox ID="txtInTime" runat="server" AutoPostBack="true" OnTextChanged="txtInTime_TextChanged" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorInTime1" runat="server" ControlToValidate="txtInTime" ErrorMessage="请输入 预抵时间!" Text="*" /></td></tr>
        <tr><td>预离时间：</td><td><asp:TextBox ID="txtLeaveTime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorLeaveTime1" runat="server" ControlToValidate="txtLeaveTime" ErrorMessage="请输入 预离时间!" Text="*" /></td></tr>
        <tr><td>保留时间：</td><td><asp:TextBox ID="txtSaveTime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorSaveTime1" runat="server" ControlToValidate="txtSaveTime" ErrorMessage="请输入 保留时间!" Text="*" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="预订" OnClick="btnInsert_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" CausesValidation="false" />
    <p>房间 <asp:Label ID="lblRoomCode" runat="server" /> 的预订：</p>
    <table>
        <tr><th>姓名</th><th>电话</th><th>预抵时间</th><th>预离时间</th><th>保留时间</th><th>状态</th></tr>
        <asp:Repeater ID="rpt_order" runat="server">
            <ItemTemplate><tr><td><%# HttpUtility.HtmlEncode(Eval("Name")) %></td><td><%# HttpUtility.HtmlEncode(Eval("Tel")) %></td><td><%# Eval("InTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("LeaveTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("SaveTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# HttpUtility.HtmlEncode(Eval("State")) %></td></tr></ItemTemplate>
        </asp:Repeater>
    </table>
    </form>
</body>
</html>
