if (window.CKEDITOR && CKEDITOR.instances['divIDname']) { CKEDITOR.instances['divIDname'].destroy(); }
