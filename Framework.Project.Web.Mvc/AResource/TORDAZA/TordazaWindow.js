/* jQuery('#id').tTORDAZAWindow({ wndWidth, wndHeight, titleWindow }): the TORDAZAWindow component (div.selnovia-window). */
(function ($) {
	$.fn.tTORDAZAWindow = function (options) {
		options = options || {};
		return this.each(function () {
			var wnd = $(this);
			if (options.wndWidth) wnd.css('width', options.wndWidth + 'px');
			if (options.wndHeight) wnd.css('height', options.wndHeight + 'px');
			var caption = wnd.find('.selnovia-window-header-caption');
			if (options.titleWindow && caption.text() == '') caption.text(options.titleWindow);
			wnd.data('tTORDAZAWindow', {
				options: options,
				title: function (v) { if (v === undefined) return caption.text(); caption.text(v); },
				open: function () { wnd.show(); },
				close: function () { wnd.hide(); }
			});
		});
	};
})(jQuery);
