/* jQuery('#id').tTORDAZATextBox({ showTextDeleteButton: ... }): the TORDAZATextBox component's client object. */
(function ($) {
	$.fn.tTORDAZATextBox = function (options) {
		return this.each(function () {
			var input = this.tagName == 'INPUT' ? this : $(this).find('input').get(0);
			var box = {
				options: options || {},
				value: function (v) { if (v === undefined) return input ? input.value : ''; if (input) input.value = v; },
				enable: function () { if (input) input.disabled = false; },
				disable: function () { if (input) input.disabled = true; },
				clear: function () { if (input) input.value = ''; }
			};
			$(this).data('tTORDAZATextBox', box);
		});
	};
})(jQuery);
