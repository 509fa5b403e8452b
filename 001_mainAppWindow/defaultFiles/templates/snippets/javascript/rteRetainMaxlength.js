if (window.CKEDITOR && CKEDITOR.instances['divIDname']) {
	CKEDITOR.instances['divIDname'].on('key', function (e) {
		var max = document.getElementById('divIDname').getAttribute('maxlength');
		if (max && this.getData().length >= Number(max) && e.data.keyCode != 8 && e.data.keyCode != 46) { e.cancel(); }
	});
}
