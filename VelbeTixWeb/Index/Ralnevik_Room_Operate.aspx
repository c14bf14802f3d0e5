<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_Room_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>房间管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加房间" /><asp:Label ID="lblUpdate" runat="server" Text="修改房间" /></h3>
    <table>
        <tr id="t1" runat="server" visible="false"><td runat="server">房号：</td><td runat="server"><asp:TextBox ID="txtCode" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorCode1" runat="server" ControlToValidate="txtCode" ErrorMessage="请输入 房号!" Text="*" /></td></tr>
        <tr id="t2" runat="server" visible="false"><td runat="server">房号：</td><td runat="server">前缀 <asp:TextBox ID="TextBox3" runat="server" Width="60" />
            从 <asp:TextBox ID="TextBox1" runat="server" Width="60" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入 起始编号!" Text="*" />
            到 <asp:TextBox ID="TextBox2" runat="server" Width="60" /> (编号按起始编号的位数补零, 如 01 到 12)</td></tr>
        <tr><td>房间类型：</td><td><asp:DropDownList ID="ddlRoomTypeID" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomTypeID1" runat="server" ControlToValidate="ddlRoomTypeID" ErrorMessage="请选择 房间类型!" Text="*" /></td></tr>
        <tr><td>楼号：</td><td><asp:TextBox ID="txtBuilding" runat="server" MaxLength="50" /></td></tr>
        <tr><td>楼层：</td><td><asp:TextBox ID="txtFloor" runat="server" MaxLength="50" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" MaxLength="50" /></td></tr>
        <tr><td>门锁编码：</td><td><asp:TextBox ID="txtDoorLockCode" runat="server" MaxLength="50" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="txtRemark" runat="server" MaxLength="50" /></td></tr>
        <tr><td>状态：</td><td><asp:DropDownList ID="txtState" runat="server">
                <asp:ListItem>空房</asp:ListItem>
                <asp:ListItem>占用房</asp:ListItem>
                <asp:ListItem>停用房</asp:ListItem>
                <asp:ListItem>预订房</asp:ListItem>
                <asp:ListItem>长包房</asp:ListItem>
                <asp:ListItem>打扫房</asp:ListItem>
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorState1" runat="server" ControlToValidate="txtState" ErrorMessage="请选择 状态!" Text="*" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="txtSort" runat="server" Text="-1" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorSort1" runat="server" ControlToValidate="txtSort" ErrorMessage="请输入 排序!" Text="*" /> (添加时自动)</td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" CausesValidation="false" />
    </form>
</body>
</html>
