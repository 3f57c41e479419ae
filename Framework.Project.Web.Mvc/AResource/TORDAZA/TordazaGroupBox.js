/* jQuery('#id').tTORDAZAGroupBox({ wndWidth, wndHeight, titleWindow }): the TORDAZAGroupBox component (div.selnovia-groupbox). */
(function ($) {
	$.fn.tTORDAZAGroupBox = function (options) {
		options = options || {};
		return this.each(function () {
			var box = $(this);
			var caption = box.find('.selnovia-groupbox-header-caption');
			if (options.titleWindow && caption.text() == '') caption.text(options.titleWindow);
			box.data('tTORDAZAGroupBox', {
				options: options,
				title: function (v) { if (v === undefined) return caption.text(); caption.text(v); }
			});
		});
	};
})(jQuery);
