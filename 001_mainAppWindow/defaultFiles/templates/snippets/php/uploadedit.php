	foreach ($_FILES as $field => $file) {
		if ($file['error'] == UPLOAD_ERR_OK) {
			$stored = 'siteImages/' . time() . '_' . basename($file['name']);
			if (move_uploaded_file($file['tmp_name'], $stored)) {
				$_POST[$field] = $stored;
			}
		} elseif (isset($_POST[$field . '_current'])) {
			$_POST[$field] = $_POST[$field . '_current'];
		}
	}
[upload_post_vars]
