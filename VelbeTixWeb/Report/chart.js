// 读取同名的 XML (<graph caption xAxisName yAxisName><set name value color/>...</graph>) 画柱状图
function drawChart(xml) {
    var req = new XMLHttpRequest();
    req.onload = function () {
        var g = req.responseXML.documentElement, sets = g.getElementsByTagName('set'), max = 0, i, html = '';
        for (i = 0; i < sets.length; i++) max = Math.max(max, parseFloat(sets[i].getAttribute('value')) || 0);
        for (i = 0; i < sets.length; i++) {
            var v = parseFloat(sets[i].getAttribute('value')) || 0, h = max > 0 ? Math.round(v * 300 / max) : 0;
            html += '<td style="vertical-align:bottom;text-align:center">' + (v > 0 ? v : '') +
                '<div style="height:' + h + 'px;background:#' + (sets[i].getAttribute('color') || 'AFD8F8') + '"></div>' + sets[i].getAttribute('name') + '</td>';
        }
        document.getElementById('chart').innerHTML = '<b>' + g.getAttribute('caption') + '</b> (' + g.getAttribute('yAxisName') + ')' +
            '<table style="width:100%;height:340px;table-layout:fixed;border-bottom:1px solid #999"><tr>' + html + '</tr></table>' + g.getAttribute('xAxisName');
    };
    req.open('GET', xml + '?' + new Date().getTime(), true);
    req.send();
}
