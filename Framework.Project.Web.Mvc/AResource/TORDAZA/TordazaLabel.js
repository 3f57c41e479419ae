/* jQuery('#id').tTORDAZALabel({...}): the TORDAZALabel component's client object. */
(function ($) {
	$.fn.tTORDAZALabel = function (options) {
		return this.each(function () {
			var label = this;
			$(this).data('tTORDAZALabel', {
				options: options || {},
				text: function (v) { if (v === undefined) return $(label).text(); $(label).text(v); }
			});
		});
	};
})(jQuery);
