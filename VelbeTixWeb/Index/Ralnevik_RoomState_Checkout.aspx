<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomState_Checkout" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>结帐</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <p>账单号：<asp:Label ID="lblAccountNumber" runat="server" /> 宾客：<asp:Label ID="lblName" runat="server" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="RoomCode" HeaderText="房间号" />
            <asp:BoundField DataField="Name" HeaderText="项目" HtmlEncode="false" />
            <asp:BoundField DataField="Number" HeaderText="数量" />
            <asp:BoundField DataField="Price" HeaderText="单价" />
            <asp:BoundField DataField="Deposit" HeaderText="押金" />
            <asp:BoundField DataField="ReceivableAmount" HeaderText="应收" />
            <asp:BoundField DataField="ActualAmount" HeaderText="实收" />
        </Columns>
    </asp:GridView>
    <table>
        <tr><td>应收金额：</td><td><asp:Label ID="lblReceivableAmount" runat="server" /></td></tr>
        <tr><td>押金：</td><td><asp:Label ID="lblDeposit" runat="server" /></td></tr>
        <tr><td>实收金额：</td><td><asp:TextBox ID="txtActualAmount" runat="server" /></td></tr>
        <tr><td>客户付款：</td><td><asp:TextBox ID="txtPayAmount" runat="server" AutoPostBack="true" CausesValidation="true" OnTextChanged="txtPayAmount_TextChanged" />
            <asp:CompareValidator ID="CompareValidatorPayAmount1" runat="server" ControlToValidate="txtPayAmount" Operator="DataTypeCheck" Type="Double" ErrorMessage="客户付款必须是数字" Text="*" /></td></tr>
        <tr><td>找零：</td><td><asp:Label ID="lblZero" runat="server" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="txtRemark" runat="server" /></td></tr>
        <tr><td></td><td>
            <asp:CheckBox ID="chkIsCard" runat="server" Text="挂账" AutoPostBack="true" OnCheckedChanged="chkIsCard_CheckedChanged" />
            <asp:CheckBox ID="chkIsFree" runat="server" Text="免费" AutoPostBack="true" OnCheckedChanged="chkIsFree_CheckedChanged" />
            <asp:CheckBox ID="chkIsBack" runat="server" Text="退单" AutoPostBack="true" OnCheckedChanged="chkIsBack_CheckedChanged" />
            <asp:CheckBox ID="chkIsRefund" runat="server" Text="退押金" AutoPostBack="true" OnCheckedChanged="chkIsRefund_CheckedChanged" />
            <asp:CheckBox ID="chkIsInvoice" runat="server" Text="开发票" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="结帐" OnClick="btnInsert_Click" />
    <asp:Button ID="btnClose" runat="server" Text="关闭" CausesValidation="false" OnClick="btnClose_Click" />
    </form>
</body>
</html>
