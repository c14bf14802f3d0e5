<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_RoomState_KD" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>散客开单</title>
    <style type="text/css">body { font-size:12px; } td { padding:2px 4px; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <table>
        <tr><td>账单号：</td><td><asp:TextBox ID="txtAccountNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorAccountNumber1" runat="server" ControlToValidate="txtAccountNumber" ErrorMessage="请输入 账单号!" Text="*" /></td>
            <td>房间号：</td><td><asp:TextBox ID="txtRoomCode" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomCode1" runat="server" ControlToValidate="txtRoomCode" ErrorMessage="请输入 房间号!" Text="*" /></td></tr>
        <tr><td>房间类型：</td><td><asp:TextBox ID="txtRoomType" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomType1" runat="server" ControlToValidate="txtRoomType" ErrorMessage="请输入 房间类型!" Text="*" /></td>
            <td>预设单价：</td><td><asp:TextBox ID="txtRoomPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomPrice1" runat="server" ControlToValidate="txtRoomPrice" ErrorMessage="请输入 预设单价!" Text="*" /></td></tr>
        <tr><td>预住天数：</td><td><asp:TextBox ID="txtInDay" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorInDay1" runat="server" ControlToValidate="txtInDay" ErrorMessage="请输入 预住天数!" Text="*" /></td>
            <td>押金：</td><td><asp:TextBox ID="txtDeposit" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorDeposit1" runat="server" ControlToValidate="txtDeposit" ErrorMessage="请输入 押金!" Text="*" /></td></tr>
        <tr><td>钟点房：</td><td><asp:CheckBox ID="chkIsHour" runat="server" AutoPostBack="true" OnCheckedChanged="chkIsHour_CheckedChanged" /></td>
            <td>打折比例：</td><td><asp:TextBox ID="txtDiscountPercentage" runat="server" AutoPostBack="true" OnTextChanged="txtDiscountPercentage_TextChanged" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorDiscountPercentage1" runat="server" ControlToValidate="txtDiscountPercentage" ErrorMessage="请输入 打折比例!" Text="*" /></td></tr>
        <tr><td>实际单价：</td><td><asp:TextBox ID="txtPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorPrice1" runat="server" ControlToValidate="txtPrice" ErrorMessage="请输入 实际单价!" Text="*" /></td>
            <td>宾客人数：</td><td><asp:TextBox ID="txtInNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorInNumber1" runat="server" ControlToValidate="txtInNumber" ErrorMessage="请输入 宾客人数!" Text="*" /></td></tr>
        <tr><td>付款方式：</td><td><asp:DropDownList ID="txtPayType" runat="server">
                <asp:ListItem>现金</asp:ListItem><asp:ListItem>刷卡</asp:ListItem><asp:ListItem>支票</asp:ListItem></asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorPayType1" runat="server" ControlToValidate="txtPayType" ErrorMessage="请选择 付款方式!" Text="*" /></td>
            <td></td><td><asp:CheckBox ID="chkIsDayPrompt" runat="server" Text="到期提醒" /> <asp:CheckBox ID="chkIsSecret" runat="server" Text="保密" /> <asp:CheckBox ID="chkIsPrint" runat="server" Text="打印押金单" Checked="true" /></td></tr>
        <tr><td>宾客类型：</td><td><asp:DropDownList ID="txtGuestType" runat="server">
                <asp:ListItem>散客</asp:ListItem><asp:ListItem>会员</asp:ListItem><asp:ListItem>团体</asp:ListItem><asp:ListItem>协议单位</asp:ListItem></asp:DropDownList></td>
            <td>宾客姓名：</td><td><asp:TextBox ID="txtGuestName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorGuestName1" runat="server" ControlToValidate="txtGuestName" ErrorMessage="请输入 宾客姓名!" Text="*" /></td></tr>
        <tr><td>性别：</td><td><asp:DropDownList ID="txtGuestSex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></td>
            <td>证件类型：</td><td><asp:DropDownList ID="txtIDCardType" runat="server">
                <asp:ListItem>身份证</asp:ListItem><asp:ListItem>护照</asp:ListItem><asp:ListItem>军官证</asp:ListItem><asp:ListItem>驾驶证</asp:ListItem><asp:ListItem>学生证</asp:ListItem><asp:ListItem>港澳通行证</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>证件号码：</td><td><asp:TextBox ID="txtIDCardNo" runat="server" /></td>
            <td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
        <tr><td>来自：</td><td><asp:TextBox ID="txtGuestFrom" runat="server" /></td>
            <td>单位：</td><td><asp:TextBox ID="txtGuestCompany" runat="server" /></td></tr>
        <tr><td>地址：</td><td colspan="3"><asp:TextBox ID="txtAddress" runat="server" Width="400" /></td></tr>
        <tr><td>备注：</td><td colspan="3"><asp:TextBox ID="txtRemark" runat="server" Width="400" /></td></tr>
        <tr><td>其他：</td><td colspan="3"><asp:TextBox ID="txtOther" runat="server" Width="400" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="登记入住" OnClick="btnInsert_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" CausesValidation="false" />
    </form>
</body>
</html>
