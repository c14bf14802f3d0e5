<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._p_personal" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户权限</title>
    <script type="text/javascript">
        // 请求 p_server.aspx, 回调得到返回的文本
        function req(params, cb) {
            var xhr = new XMLHttpRequest(), s = [];
            for (var k in params) s.push(k + '=' + encodeURIComponent(params[k]));
            xhr.onload = function () { cb(xhr.responseText); };
            xhr.open('POST', 'p_server.aspx', true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send(s.join('&'));
        }
        // 选中的值, 以逗号结尾
        function values(name) {
            var a = document.getElementsByName(name), s = '';
            for (var i = 0; i < a.length; i++) if (a[i].checked) s += a[i].value + ',';
            return s;
        }
        // 权限树: 选中时连同上级, 下级随之选中或取消
        function chk(el) {
            var box = el;
            if (el.name == 'IsAdmin') {
                if (!el.checked) return;
                box = document.getElementById('P' + el.value);
                box.checked = true;
            }
            down(box.value, box.checked);
            if (box.checked) up(box);
        }
        function down(id, on) {
            var a = document.getElementsByName('P');
            for (var i = 0; i < a.length; i++) if (a[i].getAttribute('parentid') == id) { a[i].checked = on; down(a[i].value, on); }
        }
        function up(box) {
            var p = document.getElementById('P' + box.getAttribute('parentid'));
            if (p) { p.checked = true; up(p); }
        }
        function ktd(el) {
            var k = document.getElementById('K' + el.getAttribute('value'));
            k.style.display = k.style.display == 'none' ? '' : 'none';
        }
        function Field(id) {
            var u = document.getElementById('ul' + id), show = u.style.visibility == 'hidden';
            u.style.visibility = show ? 'visible' : 'hidden';
            u.style.height = show ? 'auto' : '0px';
        }
        function isAdminClick(el) {
            el.parentNode.style.border = el.checked ? '1px red solid' : '1px #CCCCCC solid';
            el.parentNode.style.backgroundColor = el.checked ? '#FFF0F0' : '#DDDDDD';
        }

        // rows 的每行一个复选框(name, 值为编号, title 为名称)
        function checks(boxId, rows, nameCol, idCol, name) {
            var box = document.getElementById(boxId);
            for (var i = 0; i < rows.length; i++) {
                var l = document.createElement('label'), c = document.createElement('input');
                c.type = 'checkbox';
                c.name = name;
                c.value = rows[i][idCol];
                c.title = rows[i][nameCol];
                l.appendChild(c);
                l.appendChild(document.createTextNode(rows[i][nameCol] + ' '));
                box.appendChild(l);
            }
        }
        function done(t) {
            alert(t == 'success' ? '保存成功!' : '很抱歉!保存失败!');
        }

        var userId = '';
        function load() {
            req({ action: 'getuserlist' }, function (t) {
                var rows = JSON.parse(t), box = document.getElementById('users');
                for (var i = 0; i < rows.length; i++) {
                    var a = document.createElement('a'), d = document.createElement('div');
                    a.href = 'javascript:void(0)';
                    a.appendChild(document.createTextNode(rows[i].UserName_S));
                    a.onclick = pick(rows[i]);
                    d.appendChild(a);
                    box.appendChild(d);
                }
            });
            req({ action: 'getgrouplist' }, function (t) { checks('groups', JSON.parse(t), 'GroupName_S', 'GroupId_S', 'G'); });
        }
        function pick(row) {
            return function () {
                userId = row.UserId_S;
                document.getElementById('current').innerHTML = '';
                document.getElementById('current').appendChild(document.createTextNode(row.UserName_S));
                req({ action: 'getuserlist', userid: userId }, function (t) { document.getElementById('tree').innerHTML = t; });
                req({ action: 'getusergrouplist', userid: userId }, function (t) {
                    var names = t.split('、'), g = document.getElementsByName('G');
                    for (var i = 0; i < g.length; i++) g[i].checked = names.indexOf(g[i].title) >= 0;
                });
            };
        }
        function save() {
            if (userId === '') { alert('请选择用户!'); return; }
            req({ action: 'saveuser', info: 'modify', userid: userId + ',', data: values('P'), admin: values('IsAdmin') }, done);
        }
        function saveGroups() {
            if (userId === '') { alert('请选择用户!'); return; }
            req({ action: 'saveusergroup', info: 'modify', userid: userId + ',', groupid: values('G') }, done);
        }
    </script>
</head>
<body onload="load()">
    <form id="form1" runat="server">
    <table width="100%">
        <tr>
            <td valign="top" width="160"><b>用户</b><div id="users"></div></td>
            <td valign="top">
                <div>当前用户: <b id="current">(请选择)</b></div>
                <div>所属用户组: <span id="groups"></span> <input type="button" value="保存所属用户组" onclick="saveGroups()" /></div>
                <div>个人权限: <input type="button" value="保存个人权限" onclick="save()" /></div>
                <div id="tree"></div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
