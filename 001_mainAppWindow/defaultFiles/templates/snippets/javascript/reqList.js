document.addEventListener('submit', function (e) {
	var field = document.querySelector('[FIELD_SELECTOR]');
	if (field && e.target.contains(field) && field.value == '') {
		alert('[ERROR_MESSAGE]');
		e.preventDefault();
		e.stopImmediatePropagation();
	}
}, true);
