/* TORDAZA page-method transport. The server writes, for each [CWebMethod] of a page,
   PageMethods.Name = function (p1, ..., _ajaxObject) { var ajaxObject = new AjaxObject(); ... ajaxObject.send('frm=tordaza&mn=Name&pc=N&param1=...'); }
   send() posts that string to the page's own URL as an XMLHttpRequest (the server tells page-method calls
   by the X-Requested-With header and frm=tordaza) and runs the script the method returns; with responseJson
   set, the answer is parsed into JsonObject and onSuccessfully runs. */
var PageMethods = window.PageMethods || {};

function AjaxObject() {
	this.url = null;
	this.timeOutDuration = 60000;
	this.responseJson = false;
	this.onSuccessfully = null;
	this.JsonObject = null;
	this.responseText = '';
}

AjaxObject.run = function (script) {
	if (script) (0, eval)(script);
};

AjaxObject.prototype.send = function (msg) {
	var self = this;
	var xhr = new XMLHttpRequest();
	xhr.open('POST', this.url || document.location.href, true);
	xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded; charset=UTF-8');
	xhr.setRequestHeader('X-Requested-With', 'XMLHttpRequest');
	if (this.timeOutDuration > 0) xhr.timeout = this.timeOutDuration;
	xhr.ontimeout = function () {
		if (typeof (PageMethods.onTimeOut) == 'function') PageMethods.onTimeOut();
		else {
			PageMethods.hideLoadingPane();
			PageMethods.showDialog('Error', PageMethods.srvDidNotResponse, 'error', 0);
		}
	};
	xhr.onreadystatechange = function () {
		if (xhr.readyState != 4 || xhr.status == 0) return;
		self.responseText = xhr.responseText;
		if (xhr.status != 200) {
			PageMethods.hideLoadingPane();
			PageMethods.showDialog('Error', PageMethods.srvDidNotResponse, 'error', 0);
			return;
		}
		if (self.responseJson) {
			try { self.JsonObject = JSON.parse(xhr.responseText); }
			catch (e) { self.JsonObject = null; }
			if (self.JsonObject !== null && typeof (self.onSuccessfully) == 'function') { self.onSuccessfully(); return; }
		}
		AjaxObject.run(xhr.responseText);
		if (!self.responseJson && typeof (self.onSuccessfully) == 'function') self.onSuccessfully();
	};
	xhr.send(msg);
};
