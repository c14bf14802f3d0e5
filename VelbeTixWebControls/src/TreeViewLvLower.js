/*
 * TreeLower: the read-only menu tree of TreeViewLvUpper (IsEdit false).
 * new TreeLower(id, element): id is the control's UniqueID, element its <div>; Init() lists the top nodes.
 * Nodes come from the control's [Anthem.Method] GetSubCategory(parentId) through the Anthem stand-in;
 * a node with children opens and closes, a leaf calls navigationcall(id) of the page that holds the frame.
 */
function TreeLower(id, element) {
    this.id = id;
    this.element = element;
}

TreeLower.prototype.Init = function () {
    this.Load(0, document.getElementById('li0_' + this.id));
};

TreeLower.prototype.Load = function (parentId, box) {
    var self = this;
    AnthemStub.callControl(this.id, 'GetSubCategory', [parentId], function (rows, error) {
        if (error) { box.innerHTML = error; return; }
        var ul = document.createElement('ul');
        for (var i = 0; i < rows.length; i++) ul.appendChild(self.Node(rows[i]));
        box.innerHTML = '';
        box.appendChild(ul);
    });
};

TreeLower.prototype.Node = function (row) {
    var self = this, li = document.createElement('li'), a = document.createElement('a'), sub = null;
    a.href = 'javascript:void(0)';
    a.id = 'node' + row.CategoryID + '_' + this.id;
    a.appendChild(document.createTextNode((row.IsChild ? '+ ' : '') + row.CategoryName));
    li.appendChild(a);
    a.onclick = function () {
        if (!row.IsChild) {
            var w = window.parent.navigationcall ? window.parent : window;
            if (w.navigationcall) w.navigationcall(row.CategoryID);
            return false;
        }
        if (sub) { sub.style.display = sub.style.display == 'none' ? '' : 'none'; return false; }
        sub = document.createElement('div');
        li.appendChild(sub);
        self.Load(row.CategoryID, sub);
        return false;
    };
    return li;
};
