document.addEventListener('submit', function (e) {
	var password = document.querySelector('[PASSWORD_SELECTOR]');
	var confirm = document.querySelector('[CONFIRM_SELECTOR]');
	if (password && confirm && e.target.contains(password) && (password.value == '' || password.value != confirm.value)) {
		alert('[ERROR_MESSAGE]');
		e.preventDefault();
		e.stopImmediatePropagation();
	}
}, true);
