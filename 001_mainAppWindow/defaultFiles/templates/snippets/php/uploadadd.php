	foreach ($_FILES as $field => $file) {
		if ($file['error'] == UPLOAD_ERR_OK) {
			$stored = 'siteImages/' . time() . '_' . basename($file['name']);
			if (move_uploaded_file($file['tmp_name'], $stored)) {
				$_POST[$field] = $stored;
			}
		}
	}
[upload_post_vars]
