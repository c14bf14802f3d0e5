<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomIn_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>住宿记录</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加住宿记录" /><asp:Label ID="lblUpdate" runat="server" Text="修改住宿记录" /></h3>
    <table>
        <tr><td>账单号：</td><td><asp:TextBox ID="txtAccountNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorAccountNumber1" runat="server" ControlToValidate="txtAccountNumber" ErrorMessage="账单号不能为空" Text="*" /></td></tr>
        <tr><td>客房号：</td><td><asp:TextBox ID="txtRoomCode" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomCode1" runat="server" ControlToValidate="txtRoomCode" ErrorMessage="客房号不能为空" Text="*" /></td></tr>
        <tr><td>房间类型：</td><td><asp:TextBox ID="txtRoomType" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomType1" runat="server" ControlToValidate="txtRoomType" ErrorMessage="房间类型不能为空" Text="*" /></td></tr>
        <tr><td>预设单价：</td><td><asp:TextBox ID="txtRoomPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorRoomPrice1" runat="server" ControlToValidate="txtRoomPrice" ErrorMessage="预设单价不能为空" Text="*" /></td></tr>
        <tr><td>预住天数：</td><td><asp:TextBox ID="txtInDay" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorInDay1" runat="server" ControlToValidate="txtInDay" ErrorMessage="预住天数不能为空" Text="*" /></td></tr>
        <tr><td>抵店时间：</td><td><asp:TextBox ID="txtInTime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorInTime1" runat="server" ControlToValidate="txtInTime" ErrorMessage="抵店时间不能为空" Text="*" /></td></tr>
        <tr><td>离店时间：</td><td><asp:TextBox ID="txtLeaveTime" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorLeaveTime1" runat="server" ControlToValidate="txtLeaveTime" ErrorMessage="离店时间不能为空" Text="*" /></td></tr>
        <tr><td>押金：</td><td><asp:TextBox ID="txtDeposit" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorDeposit1" runat="server" ControlToValidate="txtDeposit" ErrorMessage="押金不能为空" Text="*" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsHour" runat="server" Text="钟点房" /></td></tr>
        <tr><td>打折比例：</td><td><asp:TextBox ID="txtDiscountPercentage" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorDiscountPercentage1" runat="server" ControlToValidate="txtDiscountPercentage" ErrorMessage="打折比例不能为空" Text="*" /></td></tr>
        <tr><td>消费数量：</td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
        <tr><td>实际单价：</td><td><asp:TextBox ID="txtPrice" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorPrice1" runat="server" ControlToValidate="txtPrice" ErrorMessage="实际单价不能为空" Text="*" /></td></tr>
        <tr><td>宾客人数：</td><td><asp:TextBox ID="txtInNumber" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorInNumber1" runat="server" ControlToValidate="txtInNumber" ErrorMessage="宾客人数不能为空" Text="*" /></td></tr>
        <tr><td>付款方式：</td><td><asp:DropDownList ID="txtPayType" runat="server">
                <asp:ListItem>现金</asp:ListItem>
                <asp:ListItem>刷卡</asp:ListItem>
                <asp:ListItem>支票</asp:ListItem>
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorPayType1" runat="server" ControlToValidate="txtPayType" ErrorMessage="付款方式不能为空" Text="*" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsDayPrompt" runat="server" Text="到预住天数自动提示" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsSecret" runat="server" Text="保密房" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsPrint" runat="server" Text="打印开单信息" /></td></tr>
        <tr><td>宾客类型：</td><td><asp:TextBox ID="txtGuestType" runat="server" /></td></tr>
        <tr><td>宾客姓名：</td><td><asp:TextBox ID="txtGuestName" runat="server" /></td></tr>
        <tr><td>宾客性别：</td><td><asp:DropDownList ID="txtGuestSex" runat="server">
                <asp:ListItem>男</asp:ListItem>
                <asp:ListItem>女</asp:ListItem>
            </asp:DropDownList></td></tr>
        <tr><td>证件类型：</td><td><asp:DropDownList ID="txtIDCardType" runat="server">
                <asp:ListItem>身份证</asp:ListItem>
                <asp:ListItem>护照</asp:ListItem>
                <asp:ListItem>军官证</asp:ListItem>
                <asp:ListItem>驾驶证</asp:ListItem>
                <asp:ListItem>学生证</asp:ListItem>
                <asp:ListItem>港澳通行证</asp:ListItem>
                <asp:ListItem>其他</asp:ListItem>
            </asp:DropDownList></td></tr>
        <tr><td>证件号码：</td><td><asp:TextBox ID="txtIDCardNo" runat="server" /></td></tr>
        <tr><td>联系电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
        <tr><td>宾客来源：</td><td><asp:TextBox ID="txtGuestFrom" runat="server" /></td></tr>
        <tr><td>公司名称：</td><td><asp:TextBox ID="txtGuestCompany" runat="server" /></td></tr>
        <tr><td>地址信息：</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
        <tr><td>备注信息：</td><td><asp:TextBox ID="txtRemark" runat="server" /></td></tr>
        <tr><td>其他：</td><td><asp:TextBox ID="txtOther" runat="server" /></td></tr>
        <tbody id="tr" runat="server">
        <tr><td></td><td><asp:CheckBox ID="chkIsCard" runat="server" Text="挂账" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsFree" runat="server" Text="免费" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsBack" runat="server" Text="退单" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsRefund" runat="server" Text="退押金" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsInvoice" runat="server" Text="开发票" /></td></tr>
        <tr><td>应收金额：</td><td><asp:TextBox ID="txtReceivableAmount" runat="server" /></td></tr>
        <tr><td>实收金额：</td><td><asp:TextBox ID="txtActualAmount" runat="server" /></td></tr>
        <tr><td>支付金额：</td><td><asp:TextBox ID="txtPayAmount" runat="server" /></td></tr>
        <tr><td>状态：</td><td><asp:DropDownList ID="txtState" runat="server">
                <asp:ListItem>正在消费</asp:ListItem>
                <asp:ListItem>结帐</asp:ListItem>
            </asp:DropDownList></td></tr>
        <tr><td>登记人：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
        <tr><td>操作日期：</td><td><asp:TextBox ID="txtAddDate" runat="server" /></td></tr>
        </tbody>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnClose" runat="server" Text="返回" CausesValidation="false" OnClick="btnClose_Click" />
    </form>
</body>
</html>
