/*
 * Stand-in for the Anthem library: client side of Anthem.Manager, written once into every page that calls
 * Manager.Register (the page needs a <form runat="server">).
 *
 * AnthemStub.callPage(method, args, callback)
 *     calls the [Anthem.Method] named method on the page; args is an array of its arguments in order.
 * AnthemStub.callControl(controlId, method, args, callback)
 *     the same for a registered control, named by its UniqueID (or its ClientID).
 * NAME.Method(arg1, ..., argN, callback)
 *     shorthand for callPage on a page class marked [Anthem.Namespace("NAME")], e.g. Tree.GetNavigation(5, f).
 *
 * callback(value, error): value is the method's result as a JS value: string, number and bool as they are,
 * a DataTable as an array of row objects {column: value} (DBNull as null, dates as "yyyy-MM-dd HH:mm:ss"),
 * null for void. error is null, or the server's message (value is then null).
 * Without a callback the call is synchronous and returns the value (it throws an Error on a server error).
 *
 * A call POSTs the page's form (so ViewState and the session come along) plus the fields __AnthemTarget
 * ("" for the page), __AnthemMethod and __AnthemArgs (the args as JSON) to the page's URL; the page runs its
 * normal life cycle up to LoadComplete and answers {"value": ...} or {"error": "..."} as JSON.
 */
var AnthemStub = {
    call: function (target, method, args, callback) {
        var parts = [], form = document.forms[0], i, j, e;
        function add(name, value) { parts.push(encodeURIComponent(name) + '=' + encodeURIComponent(value)); }
        for (i = 0; form && i < form.elements.length; i++) {
            e = form.elements[i];
            if (!e.name || e.disabled || /^(submit|button|image|reset|file)$/i.test(e.type)) continue;
            if (/^(checkbox|radio)$/i.test(e.type) && !e.checked) continue;
            if (e.multiple && e.options) {
                for (j = 0; j < e.options.length; j++) if (e.options[j].selected) add(e.name, e.options[j].value);
            } else add(e.name, e.value);
        }
        add('__AnthemTarget', target);
        add('__AnthemMethod', method);
        add('__AnthemArgs', JSON.stringify(args || []));
        var xhr = new XMLHttpRequest(), async = typeof callback == 'function';
        function result() {
            try { return JSON.parse(xhr.responseText); }
            catch (ex) { return { value: null, error: 'HTTP ' + xhr.status + ': ' + xhr.responseText }; }
        }
        xhr.open('POST', location.href.split('#')[0], async);
        xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded; charset=UTF-8');
        if (async) {
            xhr.onreadystatechange = function () {
                if (xhr.readyState != 4) return;
                var r = result();
                callback(r.error ? null : r.value, r.error || null);
            };
        }
        xhr.send(parts.join('&'));
        if (async) return;
        var r = result();
        if (r.error) throw new Error(r.error);
        return r.value;
    },
    callPage: function (method, args, callback) {
        return AnthemStub.call('', method, args, callback);
    },
    callControl: function (controlId, method, args, callback) {
        return AnthemStub.call(controlId, method, args, callback);
    },
    // expose('Tree', {GetNavigation: 1}): Tree.GetNavigation(id, callback) calls the page method of 1 argument.
    expose: function (name, methods) {
        var ns = window[name] || (window[name] = {});
        for (var m in methods) ns[m] = (function (m, n) {
            return function () {
                return AnthemStub.call('', m, Array.prototype.slice.call(arguments, 0, n), arguments[n]);
            };
        })(m, methods[m]);
    }
};
