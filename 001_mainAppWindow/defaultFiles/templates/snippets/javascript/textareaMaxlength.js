(function () {
	var field = document.getElementById('divIDname');
	if (field) {
		field.addEventListener('input', function () {
			var max = Number(field.getAttribute('maxlength'));
			if (max && field.value.length > max) { field.value = field.value.substring(0, max); }
		});
	}
})();
