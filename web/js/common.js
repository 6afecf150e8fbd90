// 前台公共脚本：调用 plus/oajax.aspx
var siteDir = siteDir || "/";
function ajaxPost(oper, query, data, callback) {
    var xhr = new XMLHttpRequest();
    xhr.open(data == null ? "GET" : "POST", siteDir + "plus/oajax.aspx?oper=" + oper + query + "&time=" + new Date().getTime(), true);
    xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    xhr.onreadystatechange = function () { if (xhr.readyState == 4 && xhr.status == 200) callback(xhr.responseText); };
    xhr.send(data);
}
function formData(form) {
    var s = [];
    for (var i = 0; i < form.elements.length; i++) {
        var e = form.elements[i];
        if (e.name) s.push(encodeURIComponent(e.name) + "=" + encodeURIComponent(e.value));
    }
    return s.join("&");
}
function getCommentList(id, page) {
    ajaxPost("getCommentList", "&id=" + id + "&page=" + page, null, function (html) { document.getElementById("commentList").innerHTML = html; });
}
function getLoginBar(state) {
    var form = document.getElementById("loginForm");
    var data = "state=" + state;
    if (state == 1) data += "&" + formData(form);
    ajaxPost("login", "", data, function (html) {
        if (state == -1) location.reload();
        else if (html.indexOf("<dl>") >= 0) document.getElementById("loginBar").innerHTML = html;
        else if (state == 1) alert(html);
    });
    return false;
}
function addVote(id) {
    var boxes = document.getElementsByName("vote" + id), vote = [];
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) vote.push(boxes[i].value);
    if (vote.length == 0) { alert("请选择投票项!"); return false; }
    ajaxPost("addVote", "&id=" + id + "&vote=" + vote.join(","), null, function (text) { alert(text == "ok" ? "投票成功!" : text); });
    return false;
}
function addLink(form) {
    ajaxPost("addLink", "", formData(form), function (text) { alert(text == "ok" ? "申请已提交，请等待审核!" : text); });
    return false;
}
function ajaxFill(oper, query, id) {
    ajaxPost(oper, query, null, function (html) { document.getElementById(id).innerHTML = html; });
}
