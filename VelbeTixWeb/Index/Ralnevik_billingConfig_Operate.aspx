<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_billingConfig_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>计费设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFID" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加计费设置" /><asp:Label ID="lblUpdate" runat="server" Text="计费设置" /></h3>
    <table>
        <tr><td colspan="2"><b>全天房</b></td></tr>
        <tr><td>开始时间：</td><td><asp:TextBox ID="txtDay_StartTime" runat="server" Width="60" /> (时:分, 如 06:00)</td></tr>
        <tr><td>退房时间：</td><td><asp:TextBox ID="txtDay_QuitTime_1" runat="server" Width="60" />
            超过此时间加收半天, 超过 <asp:TextBox ID="txtDay_QuitTime_2" runat="server" Width="60" /> 加收全天</td></tr>
        <tr><td>宽限：</td><td>以上时限可以宽限 <asp:TextBox ID="txtDay_AllowMinute" runat="server" Width="40" AutoPostBack="true" OnTextChanged="txtDay_AllowMinute_TextChanged" /> 分钟</td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsDay_Discontent" runat="server" Text="不足一天按一天计费" /></td></tr>
        <tr><td>开始计费：</td><td>开房后 <asp:TextBox ID="txtBillingOpen" runat="server" Width="40" AutoPostBack="true" OnTextChanged="txtBillingOpen_TextChanged" /> 分钟开始计费</td></tr>
        <tr><td colspan="2"><b>钟点房</b></td></tr>
        <tr><td>最少计费：</td><td>最少按 <asp:TextBox ID="txtHour_Minimum" runat="server" Width="40" AutoPostBack="true" OnTextChanged="txtHour_Minimum_TextChanged" /> 小时计费, 小于这个时间的按此时间计算</td></tr>
        <tr><td>超过一小时：</td><td>若不足一小时但超过 <asp:TextBox ID="txtHour_than_1" runat="server" Width="40" AutoPostBack="true" OnTextChanged="txtHour_than_1_TextChanged" /> 分钟的部分按1小时计费</td></tr>
        <tr><td>超过半小时：</td><td>不足上面分钟数但超过 <asp:TextBox ID="txtHour_than_2" runat="server" Width="40" AutoPostBack="true" OnTextChanged="txtHour_than_2_TextChanged" /> 分钟的按半小时计费</td></tr>
        <tr><td>转全天房：</td><td>钟点房超出 <asp:TextBox ID="txtHour_MaxTofullDay" runat="server" Width="40" /> 小时自动转全天房, 并按全天房计费</td></tr>
        <tr><td></td><td>钟点房超过 <asp:TextBox ID="txtHour_TimeTofullDay" runat="server" Width="60" /> 自动转全天房 (时:分, 00:00 为不使用)</td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsHourChangeTofullDayDiscount" runat="server" Text="钟点房转全天房时按全天房的折扣计费" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsHourCycle" runat="server" Text="钟点房循环计费" /></td></tr>
        <tr><td colspan="2"><b>折扣</b></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsFull" runat="server" Text="全部打折" AutoPostBack="true" OnCheckedChanged="chkIsFull_CheckedChanged" />
            打折比率 <asp:TextBox ID="txtFullDiscount" runat="server" Width="40" AutoPostBack="true" OnTextChanged="txtFullDiscount_TextChanged" /> (0.1 到 1)</td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsEditDiscount_Price" runat="server" Text="开房时可修改折扣及房价" /></td></tr>
    </table>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" />
    </form>
</body>
</html>
