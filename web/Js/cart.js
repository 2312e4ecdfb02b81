// Calls a cart's script service (service.asmx/method with JSON arguments), then clicks the page's
// refresh button (Button3, or the one named), which posts back and shows the cart again.
function cartCall(service, method, args, button) {
    var x = new XMLHttpRequest();
    x.open('POST', service + '/' + method);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () { document.querySelector('[name$="' + (button || 'Button3') + '"]').click(); };
    x.send(JSON.stringify(args || {}));
}
