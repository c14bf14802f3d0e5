<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._p_many" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>批量权限</title>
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

        function load() {
            req({ action: 'getgrouplist' }, function (t) { checks('groups', JSON.parse(t), 'GroupName_S', 'GroupId_S', 'G'); });
            req({ action: 'getuserlist' }, function (t) { checks('users', JSON.parse(t), 'UserName_S', 'UserId_S', 'U'); });
            req({ action: 'getinfolist', isadmin: 'true' }, function (t) { document.getElementById('tree').innerHTML = t; });
        }
        // 添加(append)或取消(cancel)
        function info() {
            return document.getElementById('append').checked ? 'append' : 'cancel';
        }
        function saveGroups() {
            if (values('G') == '') { alert('请选择用户组!'); return; }
            req({ action: 'savegroup', info: info(), groupid: values('G'), data: values('P') }, done);
        }
        function saveUsers() {
            if (values('U') == '') { alert('请选择用户!'); return; }
            req({ action: 'saveuser', info: info(), userid: values('U'), data: values('P'), admin: values('IsAdmin') }, done);
        }
        function saveUserGroups() {
            if (values('U') == '' || values('G') == '') { alert('请选择用户及用户组!'); return; }
            req({ action: 'saveusergroup', info: info(), userid: values('U'), groupid: values('G') }, done);
        }
    </script>
</head>
<body onload="load()">
    <form id="form1" runat="server">
    <div>用户组: <span id="groups"></span></div>
    <div>用户: <span id="users"></span></div>
    <div>
        <label><input type="radio" name="info" id="append" checked="checked" />添加</label>
        <label><input type="radio" name="info" id="cancel" />取消</label>
        <input type="button" value="所选用户组的权限" onclick="saveGroups()" />
        <input type="button" value="所选用户的权限" onclick="saveUsers()" />
        <input type="button" value="所选用户加入/退出所选用户组" onclick="saveUserGroups()" />
    </div>
    <div id="tree"></div>
    </form>
</body>
</html>
