/* TORDAZA page helpers: the PageMethods members and global functions the server-side scripts call
   (loading pane, dialogs, modal windows, error lines of the login and change-password pages). Plain DOM, no jQuery needed. */
var PageMethods = window.PageMethods || {};
PageMethods.DevEx = PageMethods.DevEx || {};
PageMethods.isIE = /MSIE |Trident\//.test(navigator.userAgent);
PageMethods.PleaseWaitStr = PageMethods.PleaseWaitStr || 'Please wait...';
PageMethods.yesString = PageMethods.yesString || 'Yes';
PageMethods.noString = PageMethods.noString || 'No';
PageMethods.srvDidNotResponse = PageMethods.srvDidNotResponse || 'The server did not respond.';
PageMethods.objectID = PageMethods.objectID || '';

PageMethods.createLoadingPane = function () {
	if (document.getElementById('tordazaLoadingPane')) return;
	var pane = document.createElement('div');
	pane.id = 'tordazaLoadingPane';
	pane.className = 'tordaza-loading-pane';
	pane.style.display = 'none';
	pane.appendChild(document.createTextNode(PageMethods.PleaseWaitStr));
	document.body.appendChild(pane);
};
PageMethods.showLoadingPane = function () {
	if (!document.body) return;
	PageMethods.createLoadingPane();
	document.getElementById('tordazaLoadingPane').style.display = 'block';
};
PageMethods.hideLoadingPane = function () {
	var pane = document.getElementById('tordazaLoadingPane');
	if (pane) pane.style.display = 'none';
};
PageMethods.closeLoadingPane = function () {
	var pane = document.getElementById('tordazaLoadingPane');
	if (pane && pane.parentNode) pane.parentNode.removeChild(pane);
};

/* showDialog(title, message, 'warning'|'error'|'success'|'confirm', autohide milliseconds, script):
   a confirm dialog runs the script on Yes; the others run it on OK or when the autohide time is up. */
PageMethods.showDialog = function (title, message, type, autoHide, script) {
	PageMethods.hideDialog();
	var dlg = document.createElement('div');
	dlg.id = 'tordazaDialog';
	dlg.className = 'tordaza-dialog tordaza-dialog-' + type;
	var head = document.createElement('div'); head.className = 'tordaza-dialog-title'; head.appendChild(document.createTextNode(title || ''));
	var body = document.createElement('div'); body.className = 'tordaza-dialog-message'; body.id = 'tordazaDialogMessage'; body.appendChild(document.createTextNode(message || ''));
	var buttons = document.createElement('div'); buttons.className = 'tordaza-dialog-buttons';
	var done = false;
	var finish = function (run) {
		if (done) return; done = true;
		PageMethods.hideDialog();
		if (run && script) AjaxObject.run(script);
	};
	var addButton = function (text, run) {
		var b = document.createElement('input'); b.type = 'button'; b.value = text;
		b.onclick = function () { finish(run); };
		buttons.appendChild(b);
	};
	if (type == 'confirm') { addButton(PageMethods.yesString, true); addButton(PageMethods.noString, false); }
	else addButton('OK', true);
	dlg.appendChild(head); dlg.appendChild(body); dlg.appendChild(buttons);
	document.body.appendChild(dlg);
	if (type != 'confirm' && autoHide > 0) window.setTimeout(function () { finish(true); }, autoHide);
};
PageMethods.hideDialog = function () {
	var dlg = document.getElementById('tordazaDialog');
	if (dlg && dlg.parentNode) dlg.parentNode.removeChild(dlg);
};

PageMethods.getElementByAttribute = function (attribute, value) {
	var all = document.getElementsByTagName('*');
	for (var i = 0; i < all.length; i++)
		if (all[i].getAttribute && all[i].getAttribute(attribute) == value) return all[i];
	return null;
};
document.getElementByAttributeName = function (attribute, value) { return PageMethods.getElementByAttribute(attribute, value); };

/* Replaces an element's content; script tags in the new html are run, then the script the server separated from
   it (CRecordListPage.PageMethods_GetInnerUpdateScript: elementId, html, script, scriptId). */
PageMethods.setInnerHtml = function (elementId, html, script, scriptId) {
	var element = document.getElementById(elementId);
	if (!element) return;
	DeleteChildren(element);
	element.innerHTML = html;
	var scripts = element.getElementsByTagName('script');
	for (var i = 0; i < scripts.length; i++) AjaxObject.run(scripts[i].text);
	AjaxObject.run(script);
};

/* Modal windows are iframes over the page, with a close link at their top right corner (pages such as the record
   info page have no button of their own); the id is the one the server builds from the url. */
PageMethods.openModalWindow = function (url, id, width, height) {
	PageMethods.closeModalWindow(id);
	var frame = document.createElement('iframe');
	frame.id = 'modal_' + id;
	frame.className = 'tordaza-modal-window';
	frame.src = url;
	frame.style.width = width + 'px';
	frame.style.height = height + 'px';
	frame.style.marginLeft = (-Math.round(width / 2)) + 'px';
	document.body.appendChild(frame);
	var close = document.createElement('a');
	close.className = 'tordaza-modal-close';
	close.href = 'javascript:;';
	close.appendChild(document.createTextNode('\u00d7'));
	close.style.marginLeft = (Math.round(width / 2) - 16) + 'px';
	close.onclick = function () { PageMethods.closeModalWindow(id); };
	frame.closeLink = close;
	document.body.appendChild(close);
	PageMethods.hideLoadingPane();
};
PageMethods.closeModalWindow = function (id) {
	var doc = (window.top || window).document;
	var frames = doc.getElementsByTagName('iframe');
	for (var i = frames.length - 1; i >= 0; i--) {
		var f = frames[i];
		if (f.className == 'tordaza-modal-window' && (f.id == 'modal_' + id || f.contentWindow == window || !id)) {
			if (f.closeLink && f.closeLink.parentNode) f.closeLink.parentNode.removeChild(f.closeLink);
			f.parentNode.removeChild(f);
		}
	}
};

/* After an upload into an image field (CPartPage.CreateEditors): shows the field's stored image, through the part image
   handler, in the image editor marked with valueField (attribute "efi") on the window named by parentWindowPrefix. */
PageMethods.SetImageEditorValue = function (objectID, partTableNo, fieldNo, keyValue, valueField, parentWindowPrefix, prefix) {
	var w = parentWindowPrefix ? eval(parentWindowPrefix.replace(/\.$/, '')) : window;
	var element = w.PageMethods.getElementByAttribute('efi', valueField);
	if (!element) return;
	var url = '/Part/ImageHandler/?ObjectID=' + encodeURIComponent(objectID) + '&PartTableNo=' + partTableNo + '&FieldNo=' + fieldNo
		+ '&KeyValue=' + encodeURIComponent(keyValue) + '&Id=' + new Date().getTime();
	var editor = w[element.id];
	if (element.tagName == 'IMG') element.src = url;
	else if (editor && editor.SetValue) editor.SetValue(url);
};

PageMethods.onbeforeunload = function (e) { };
PageMethods.onunload = function (e) { };

function DeleteChildren(element) {
	while (element && element.firstChild) element.removeChild(element.firstChild);
}

function CloseWindow() {
	if (window.top != window) PageMethods.closeModalWindow('');
	else window.close();
}

/* ShowWindow(url, target, width, height, windowState, scrollBars, resize, modal, owner) */
function ShowWindow(url, target, width, height, windowState, scrollBars, resize, modal, owner) {
	if (modal) { PageMethods.openModalWindow(url, target, width, height); return null; }
	var features = 'width=' + width + ',height=' + height + ',scrollbars=' + (scrollBars ? 'yes' : 'no') + ',resizable=' + (resize ? 'yes' : 'no');
	return (owner || window).open(url, target, features);
}

function GetKeyCode(e) {
	e = e || window.event;
	return e ? (e.keyCode || e.which) : 0;
}

/* The message lines of the login and change-password pages: #errormsg holds #errortext, #errormsg2 holds #errortext2. */
function setErrorText(textId, text) {
	var holder = document.getElementById(textId);
	if (!holder) return;
	var label = holder.getElementsByTagName('label')[0] || holder;
	DeleteChildren(label);
	label.appendChild(document.createTextNode(text));
}
function setDisplay(id, value) {
	var e = document.getElementById(id);
	if (e) e.style.display = value;
}
function changeErrorMsg(text) { setErrorText('errortext', text); }
function changeErrorMsg2(text) { setErrorText('errortext2', text); }
function showErrorMsg() { setDisplay('errormsg', 'block'); }
function showErrorMsg2() { setDisplay('errormsg2', 'block'); }
function hideErrorMsg() { setDisplay('errormsg', 'none'); setDisplay('errormsg2', 'none'); }
