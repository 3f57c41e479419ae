/* PageMethods.t$: the calls the server writes for the Telerik-side components (CDataPage Get/Set...Script).
   A component is found by its TPCCN attribute (CDataPage.ThirdPartyComponentClassName) or by its id. */
var PageMethods = window.PageMethods || {};
(function () {
	function find(value) {
		return PageMethods.getElementByAttribute('TPCCN', value) || document.getElementById(value);
	}
	function field(e) {
		if (!e) return null;
		if (e.tagName == 'INPUT' || e.tagName == 'SELECT' || e.tagName == 'TEXTAREA') return e;
		return e.querySelector('input,select,textarea');
	}
	function caption(e, selector) {
		if (!e) return null;
		return e.querySelector(selector) || (e.tagName == 'LABEL' ? e : e.querySelector('label'));
	}
	function show(e, visible) { if (e) e.style.display = visible ? '' : 'none'; }
	function enable(e, enabled) {
		if (!e) return;
		var f = field(e);
		if (f) f.disabled = !enabled;
		if (enabled) e.className = e.className.replace(/\s*t-state-disabled/g, '');
		else if (e.className.indexOf('t-state-disabled') < 0) e.className += ' t-state-disabled';
	}
	function menuItem(id, enabled, url) {
		var e = document.getElementById(id), img = e ? e.querySelector('img') : null;
		enable(e, enabled);
		if (img && url) img.src = url;
	}
	PageMethods.t$ = {
		getEditorValue: function (a) { var f = field(find(a)); return f ? f.value : null; },
		setEditorValue: function (a, v) { var f = field(find(a)); if (f) f.value = v; },
		getLabelCaption: function (a) { var c = caption(find(a), 'label'); return c ? c.textContent : null; },
		setLabelCaption: function (a, v) { var c = caption(find(a), 'label'); if (c) c.textContent = v; },
		enableEditor: function (a) { enable(find(a), true); },
		disableEditor: function (a) { enable(find(a), false); },
		enableLabel: function (a) { enable(find(a), true); },
		disableLabel: function (a) { enable(find(a), false); },
		focusEditor: function (a) { var f = field(find(a)); if (f) f.focus(); },
		showEditor: function (a) { show(find(a), true); },
		hideEditor: function (a) { show(find(a), false); },
		showLabel: function (a) { show(find(a), true); },
		hideLabel: function (a) { show(find(a), false); },
		/* The menu calls name the menu by its attribute value, then the item's id and, for enable/disable, its image. */
		enableMenu: function (a, i, u) { menuItem(i, true, u); },
		disableMenu: function (a, i, u) { menuItem(i, false, u); },
		hideMenu: function (a, i) { show(document.getElementById(i), false); },
		showMenu: function (a, i) { show(document.getElementById(i), true); },
		getWindowCaption: function (a) { var c = caption(find(a), '.selnovia-window-header-caption'); return c ? c.textContent : null; },
		setWindowCaption: function (a, v) {
			var c = caption(find(a), '.selnovia-window-header-caption');
			if (c) c.textContent = v;
			document.title = v;
		}
	};
})();
