/* Change-password page (CChangePassword): body onload OldPasswordFocus(), inputs call Validation(id) on change/blur,
   the button calls ControlValidation(), which calls the page method ChangePassword(UserName, OldPassword, NewPassword, VerifyPassword). */
function OldPasswordFocus() {
	var e = document.getElementById('oldpassword');
	if (e) e.focus();
}

/* Shows the warning image "<id>_img" next to an empty input; returns true when the input holds a value. */
function Validation(id) {
	var input = document.getElementById(id);
	var ok = !!(input && input.value != '');
	var img = document.getElementById(id + '_img');
	if (img) img.style.visibility = ok ? 'hidden' : 'visible';
	return ok;
}

function ControlValidation() {
	var ok = true;
	var ids = ['oldpassword', 'newpassword', 'verifypassword'];
	for (var i = 0; i < ids.length; i++) ok = Validation(ids[i]) && ok;
	if (!ok) return;
	hideErrorMsg();
	PageMethods.showLoadingPane();
	PageMethods.ChangePassword(document.getElementById('username').value, document.getElementById('oldpassword').value,
		document.getElementById('newpassword').value, document.getElementById('verifypassword').value);
}
