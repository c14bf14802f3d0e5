<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Ralnevik_RoomIn_Manage" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>住宿管理</title>
    <script type="text/javascript">
        // 列表各行的选择框: chk[i] = [选择框ID, 记录ID]
        var chk = [];
        // 勾选行时调用
        function Manage(isAdmin) { }
        // 查看第一条选中的记录
        function View(url) {
            for (var i = 0; i < chk.length; i++) {
                if (document.getElementById(chk[i][0]).checked) { location.href = url + '?ID=' + chk[i][1]; return false; }
            }
            alert('很抱歉!请选择您要查看的记录!');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblManage" runat="server" Text="住宿管理" /></h3>
    <div id="search" runat="server">
        <asp:Label ID="lblA_AccountNumber" runat="server" Text="账单号：" /><asp:TextBox ID="txtA_AccountNumber" runat="server" Width="110" />
        <asp:Label ID="lblA_RoomCode" runat="server" Text="客房号：" /><asp:TextBox ID="txtA_RoomCode" runat="server" Width="60" />
        <asp:Label ID="lblA_PayType" runat="server" Text="付款方式：" /><asp:DropDownList ID="txtA_PayType" runat="server">
            <asp:ListItem Value="">=全部=</asp:ListItem>
            <asp:ListItem>现金</asp:ListItem>
            <asp:ListItem>刷卡</asp:ListItem>
            <asp:ListItem>支票</asp:ListItem>
        </asp:DropDownList>
        <asp:Label ID="lblA_GuestName" runat="server" Text="宾客姓名：" /><asp:TextBox ID="txtA_GuestName" runat="server" Width="80" />
        <asp:Label ID="lblA_IDCardNo" runat="server" Text="证件号码：" /><asp:TextBox ID="txtA_IDCardNo" runat="server" Width="120" />
        <asp:Label ID="lblA_Tel" runat="server" Text="联系电话：" /><asp:TextBox ID="txtA_Tel" runat="server" Width="90" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <div id="operate" runat="server">
        <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
        <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的记录吗?');" />
        <asp:Button ID="btnView" runat="server" Text="查看" OnClientClick="return View('Ralnevik_RoomIn_View.aspx');" />
    </div>
    <div id="PayType" runat="server">付款方式：
        <asp:Button ID="btnPayType0" runat="server" Text="现金" CommandArgument="现金" OnClick="btnPayType_Click" />
        <asp:Button ID="btnPayType1" runat="server" Text="刷卡" CommandArgument="刷卡" OnClick="btnPayType_Click" />
        <asp:Button ID="btnPayType2" runat="server" Text="支票" CommandArgument="支票" OnClick="btnPayType_Click" />
    </div>
    <div id="GuestSex" runat="server">宾客性别：
        <asp:Button ID="btnGuestSex0" runat="server" Text="男" CommandArgument="男" OnClick="btnGuestSex_Click" />
        <asp:Button ID="btnGuestSex1" runat="server" Text="女" CommandArgument="女" OnClick="btnGuestSex_Click" />
    </div>
    <div id="IDCardType" runat="server">证件类型：
        <asp:Button ID="btnIDCardType0" runat="server" Text="身份证" CommandArgument="身份证" OnClick="btnIDCardType_Click" />
        <asp:Button ID="btnIDCardType1" runat="server" Text="护照" CommandArgument="护照" OnClick="btnIDCardType_Click" />
        <asp:Button ID="btnIDCardType2" runat="server" Text="军官证" CommandArgument="军官证" OnClick="btnIDCardType_Click" />
        <asp:Button ID="btnIDCardType3" runat="server" Text="驾驶证" CommandArgument="驾驶证" OnClick="btnIDCardType_Click" />
        <asp:Button ID="btnIDCardType4" runat="server" Text="学生证" CommandArgument="学生证" OnClick="btnIDCardType_Click" />
        <asp:Button ID="btnIDCardType5" runat="server" Text="港澳通行证" CommandArgument="港澳通行证" OnClick="btnIDCardType_Click" />
        <asp:Button ID="btnIDCardType6" runat="server" Text="其他" CommandArgument="其他" OnClick="btnIDCardType_Click" />
    </div>
    <div id="State" runat="server">状态：
        <asp:Button ID="btnState0" runat="server" Text="正在消费" CommandArgument="正在消费" OnClick="btnState_Click" />
        <asp:Button ID="btnState1" runat="server" Text="结帐" CommandArgument="结帐" OnClick="btnState_Click" />
    </div>
    <div id="content" runat="server">
        <velbetix:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSubSort="GridView1_SubSort" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="cboxSelect" runat="server" /><asp:Literal ID="cboxHelp" runat="server" /><asp:HiddenField ID="HFID" runat="server" Value='<%# Eval("A_ID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="A_AccountNumber" HeaderText="账单号" SortExpression="A_AccountNumber" />
                <asp:BoundField DataField="A_RoomCode" HeaderText="客房号" SortExpression="A_RoomCode" />
                <asp:BoundField DataField="A_RoomType" HeaderText="房间类型" SortExpression="A_RoomType" />
                <asp:BoundField DataField="A_RoomPrice" HeaderText="预设单价" SortExpression="A_RoomPrice" />
                <asp:BoundField DataField="A_InDay" HeaderText="预住天数" SortExpression="A_InDay" />
                <asp:BoundField DataField="A_Deposit" HeaderText="押金" SortExpression="A_Deposit" />
                <asp:BoundField DataField="A_IsHour" HeaderText="钟点房" SortExpression="A_IsHour" />
                <asp:BoundField DataField="A_DiscountPercentage" HeaderText="打折比例" SortExpression="A_DiscountPercentage" />
                <asp:BoundField DataField="A_Price" HeaderText="实际单价" SortExpression="A_Price" />
                <asp:BoundField DataField="A_InNumber" HeaderText="宾客人数" SortExpression="A_InNumber" />
                <asp:BoundField DataField="A_PayType" HeaderText="付款方式" SortExpression="A_PayType" />
                <asp:BoundField DataField="A_GuestType" HeaderText="宾客类型" SortExpression="A_GuestType" />
                <asp:BoundField DataField="A_GuestName" HeaderText="宾客姓名" SortExpression="A_GuestName" />
                <asp:BoundField DataField="A_IDCardNo" HeaderText="证件号码" SortExpression="A_IDCardNo" />
                <asp:BoundField DataField="A_Tel" HeaderText="联系电话" SortExpression="A_Tel" />
            </Columns>
        </velbetix:GridView>
    </div>
    <div id="pager" runat="server">
        <velbetix:Pager ID="Pager1" runat="server" PageSize="10" OnSubPager="Pager1_SubPager" />
    </div>
    </form>
</body>
</html>
