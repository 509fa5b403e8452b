(function () {
	var id = '__CONTAINER__ID__NAME__'.replace(/\.value$/, '');
	var pattern = /_PATTERN_/;
	document.addEventListener('submit', function (e) {
		var field = document.getElementById(id);
		if (field && e.target.contains(field) && (field.value == '' || !pattern.test(field.value))) {
			alert('_ALLOWEDMESSAGE_');
			e.preventDefault();
			e.stopImmediatePropagation();
		}
	}, true);
})();
