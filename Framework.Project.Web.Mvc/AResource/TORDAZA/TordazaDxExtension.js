/* Client part of the DevExpress-side pages: the PageMethods.DevEx members that the server's own scripts build on
   (EvaluateObjectMethod and the grid helpers). Controls are found by the marker attribute the server renders
   ('efi', 'elfi', 'mn', 'lim', 'bi', 'sbi', 'cfi', 'tci', 'tcgi') and reached as the client object window[element.id]
   when the page has one; otherwise the call works on the element itself. */
var PageMethods = window.PageMethods || {};
PageMethods.DevEx = PageMethods.DevEx || {};
PageMethods.DevEx.Selection = PageMethods.DevEx.Selection || { List: '' };

/* A plain element answers the few methods the scripts call on it. */
PageMethods.DevEx.ElementObject = function (element) {
	var field = (element.tagName == 'INPUT' || element.tagName == 'SELECT' || element.tagName == 'TEXTAREA') ? element
		: (element.querySelector ? element.querySelector('input,select,textarea') : null);
	return {
		GetValue: function () { return field ? field.value : element.textContent; },
		SetValue: function (v) { if (field) field.value = (v === null || v === undefined) ? '' : v; else element.textContent = v; },
		GetEnabled: function () { return field ? !field.disabled : !element.disabled; },
		SetEnabled: function (v) { if (field) field.disabled = !v; element.disabled = !v; },
		SetVisible: function (v) { element.style.display = v ? '' : 'none'; },
		SetText: function (v) { element.textContent = v; },
		SetHeaderText: function (v) { element.textContent = v; },
		Focus: function () { if (field) field.focus(); },
		PerformCallback: function () { }
	};
};

PageMethods.DevEx.EvaluateObjectMethod = function (attribute, attributevalue, script) {
	var element = PageMethods.getElementByAttribute(attribute, attributevalue);
	if (!element) return null;
	var target = (element.id && window[element.id]) ? window[element.id] : PageMethods.DevEx.ElementObject(element);
	try { return (new Function('o', 'return o.' + script + ';'))(target); }
	catch (e) { return null; }
};

PageMethods.DevEx.GetFocusedRowKeyValue = function (grid) {
	if (!grid) return null;
	if (typeof (grid.GetRowKey) == 'function' && typeof (grid.GetFocusedRowIndex) == 'function')
		return grid.GetRowKey(grid.GetFocusedRowIndex());
	return grid.focusedKey === undefined ? null : grid.focusedKey;
};

PageMethods.DevEx.FocusChanged = function (s, e) {
	if (s && typeof (s.GetFocusedRowIndex) == 'function' && typeof (s.GetRowKey) == 'function')
		s.focusedKey = s.GetRowKey(s.GetFocusedRowIndex());
};

/* The selection is kept as the comma-separated row keys the server's SetChooseResult reads. */
PageMethods.DevEx.SelectionChangedEvent = function (s, e) {
	if (s && typeof (s.GetSelectedKeysOnPage) == 'function')
		PageMethods.DevEx.Selection.List = s.GetSelectedKeysOnPage().join(',');
};

PageMethods.DevEx.ChooseRow = function (grid, callback) {
	var key = PageMethods.DevEx.GetFocusedRowKeyValue(grid);
	if (PageMethods.DevEx.Selection.List == '' && key !== null) PageMethods.DevEx.Selection.List = String(key);
	if (PageMethods.DevEx.Selection.List == '') {
		PageMethods.showDialog('', PageMethods.SelectRecordMessage || '', 'warning', 0);
		return;
	}
	if (typeof (callback) == 'function') callback();
};
