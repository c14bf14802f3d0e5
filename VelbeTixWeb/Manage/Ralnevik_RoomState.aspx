<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_RoomState" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>房态管理</title>
    <style type="text/css">
        body { font-size:12px; margin:4px; }
        #types a { margin-right:8px; } #types a.sel { font-weight:bold; color:#c00; }
        #types, #rooms { margin-right:230px; }
        .room { float:left; width:70px; height:50px; margin:3px; padding:3px; border:1px solid #888; cursor:pointer; }
        .room.chk { outline:2px solid #00c; }
        .s1 { background:#cfc; } .s2 { background:#f99; } .s3 { background:#ccc; } .s4 { background:#fc6; } .s5 { background:#c9f; } .s6 { background:#ff9; }
        #left { position:fixed; top:4px; right:4px; width:220px; height:300px; border:1px solid #888; }
        #menu { display:none; position:absolute; background:#fff; border:1px solid #888; padding:4px; }
        #menu a { display:block; line-height:20px; }
        #uiWindow { display:none; position:fixed; top:20px; left:20px; background:#fff; border:2px solid #468; }
        #uiWindow iframe { border:0; width:100%; height:calc(100% - 24px); }
        #uiTitle { background:#468; color:#fff; line-height:24px; padding:0 6px; }
    </style>
    <script type="text/javascript">
        // 当前房间与订单, _open_ 把它们加到地址上
        var RoomID = 0, OrderID = 0;
        // 打开弹出窗口(窗口内的页面以 uiWindow_Close 关闭并点击本页按钮)
        function _open_(title, url, w, h) {
            url += (url.indexOf('?') < 0 ? '?' : '&') + 'RoomID=' + RoomID + (OrderID ? '&OrderID=' + OrderID : '');
            OrderID = 0;
            var d = document.getElementById('uiWindow');
            document.getElementById('uiText').innerHTML = title;
            d.style.width = w + 'px';
            d.style.height = h + 'px';
            document.getElementById('uiFrame').src = url;
            d.style.display = 'block';
            document.getElementById('menu').style.display = 'none';
        }
        function _close_() {
            document.getElementById('uiWindow').style.display = 'none';
            document.getElementById('uiFrame').src = 'about:blank';
        }
        // 各状态可用的操作: [标题, 地址, 宽, 高]
        var ops = {
            KD: ['散客开单', 'Ralnevik_RoomState_KD.aspx', 700, 500],
            YD: ['预订', '../Index/Ralnevik_RoomState_YD.aspx', 600, 450],
            YDW: ['预订入住', '../Index/Ralnevik_RoomState_YD_Window.aspx', 600, 350],
            Consume: ['消费', 'Ralnevik_RoomConsume.aspx', 700, 500],
            ChangeRoom: ['换房', '../Index/Ralnevik_RoomState_ChangeRoom.aspx', 450, 300],
            Merge: ['合并账单', 'Ralnevik_RoomMerge.aspx', 500, 350],
            Split: ['拆分账单', 'Ralnevik_RoomSplit.aspx', 500, 350],
            Checkout: ['结账', '../Index/Ralnevik_RoomState_Checkout.aspx', 750, 550],
            ChangeState: ['改状态', '../Index/Ralnevik_RoomState_ChangeState.aspx', 400, 250]
        };
        var menus = { '1': ['KD', 'YD', 'YDW', 'ChangeState'], '4': ['KD', 'YD', 'YDW', 'ChangeState'], '2': ['Consume', 'ChangeRoom', 'Merge', 'Split', 'Checkout', 'YD', 'ChangeState'] };
        // 单击房间: 侧栏显示房间, 弹出该状态的操作; Ctrl+单击: 多选房间
        function room(el, id, state, e) {
            e = e || window.event;
            if (e.ctrlKey) { el.className = el.className.indexOf(' chk') < 0 ? el.className + ' chk' : el.className.replace(' chk', ''); return; }
            RoomID = id;
            document.getElementById('left').src = '../Index/Ralnevik_RoomIn_Left.aspx?RoomID=' + id;
            var m = document.getElementById('menu'), list = menus[state] || ['YD', 'ChangeState'], html = '<b id="bill"></b>';
            for (var i = 0; i < list.length; i++) {
                var o = ops[list[i]];
                html += '<a href="javascript:void(0)" onclick="_open_(\'' + o[0] + '\',\'' + o[1] + '\',' + o[2] + ',' + o[3] + ')">' + o[0] + '</a>';
            }
            m.innerHTML = html + '<a href="javascript:void(0)" onclick="this.parentNode.style.display=\'none\'">取消</a>';
            m.style.left = (el.offsetLeft + 40) + 'px';
            m.style.top = (el.offsetTop + 30) + 'px';
            m.style.display = 'block';
            if (state == '2') bill(id);
        }
        // 占用房的当前账单(Ralnevik_RoomState_page.aspx 返回的 JSON)
        function bill(id) {
            var xhr = new XMLHttpRequest();
            xhr.onload = function () {
                var rows = JSON.parse(xhr.responseText), sum = 0;
                for (var i = 0; i < rows.length; i++) sum += rows[i].ReceivableAmount;
                var b = document.getElementById('bill');
                if (b && RoomID == id) b.innerHTML = '应收: ' + sum.toFixed(1);
            };
            xhr.open('GET', 'Ralnevik_RoomState_page.aspx?RoomID=' + id + '&t=' + new Date().getTime(), true);
            xhr.send();
        }
        // 多选房间改状态(以房间号传 IDs)
        function changeStates() {
            var codes = [], rs = document.getElementsByClassName('chk');
            for (var i = 0; i < rs.length; i++) codes.push(rs[i].getAttribute('data-code'));
            if (codes.length == 0) { alert('请按住 Ctrl 单击选择房间!'); return false; }
            _open_('批量改状态', '../Index/Ralnevik_RoomState_ChangeState.aspx?IDs=' + encodeURIComponent(codes.join(',')), 400, 250);
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        总数 <asp:Label ID="r_Total" runat="server" />　
        <span class="s1">空房</span> <asp:Label ID="r_1" runat="server" />　
        <span class="s2">占用房</span> <asp:Label ID="r_2" runat="server" />　
        <span class="s4">预订房</span> <asp:Label ID="r_3" runat="server" />　
        <span class="s3">停用房</span> <asp:Label ID="r_4" runat="server" />　
        <span class="s6">打扫房</span> <asp:Label ID="r_5" runat="server" />　
        <span class="s5">长包房</span>　
        <a href="javascript:void(0)" onclick="return changeStates();">批量改状态</a>
    </div>
    <div id="types">
        房间类型：<asp:LinkButton ID="rptbtn" runat="server" CommandArgument="" OnClick="rptbtn_Click" CssClass="sel">全部</asp:LinkButton>
        <asp:Repeater ID="rptRoomType" runat="server">
            <ItemTemplate><asp:LinkButton ID="rptbtn" runat="server" CommandArgument='<%# Eval("ID") %>' OnClick="rptbtn_Click" Text='<%# HttpUtility.HtmlEncode(Eval("Name")) %>' /></ItemTemplate>
        </asp:Repeater>
    </div>
    <div id="rooms">
        <asp:Repeater ID="rptRoom" runat="server">
            <ItemTemplate>
                <div class="room s<%# getState(Eval("State")) %>" data-code="<%# HttpUtility.HtmlAttributeEncode(Eval("Code").ToString()) %>" onclick="room(this,<%# Eval("ID") %>,'<%# getState(Eval("State")) %>',event)">
                    <b><%# HttpUtility.HtmlEncode(Eval("Code")) %></b><br />
                    <%# HttpUtility.HtmlEncode(Eval("State")) %><%# RoomTime(Eval("Code").ToString()) ? " 钟" : "" %><br />
                    <%# GetMainRoomCode(Eval("Code").ToString()) != "" ? "联:" + HttpUtility.HtmlEncode(GetMainRoomCode(Eval("Code").ToString())) : "" %>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <div id="menu"></div>
    <iframe id="left" name="left" src="about:blank"></iframe>
    <div id="uiWindow"><div id="uiTitle"><span id="uiText"></span><a href="javascript:void(0)" onclick="_close_()" style="float:right;color:#fff">×</a></div><iframe id="uiFrame" name="uiFrame" src="about:blank"></iframe></div>
    <asp:HiddenField ID="txtRoomType" runat="server" />
    <input type="hidden" id="uiWindowValue" name="uiWindowValue" />
    <asp:LinkButton ID="btnBind" runat="server" OnClick="btnBind_Click" style="display:none" />
    <asp:LinkButton ID="btnOrder" runat="server" OnClick="btnOrder_Click" style="display:none" />
    <asp:Literal ID="Literal1" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
