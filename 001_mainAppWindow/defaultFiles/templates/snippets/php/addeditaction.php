<?php
include_once('config.php');
$page = '[page_name]';
$security = '[security_name]';
$key = isset($_REQUEST['key']) ? qsEscape($_REQUEST['key']) : '';
$message = '';
if (!checkSecurity($security)) {
	echo '<div class="[unique_table_name]_holder" id="[holder_id]">Please sign in to change [db_table_name].</div>';
	return;
}
[add_post_vars]
$action = isset($_POST['qs_action']) ? $_POST['qs_action'] : '';
if (isset($_POST['add_as_new'])) {
	$action = 'add';
}
if ($action == 'add') {
[add_upload_vars]
[insert_query]
	if ($result) {
		$message = 'The [db_table_name] record was added ([key_column] ' . mysqli_insert_id($sqlcon) . ').';
		$key = '';
	}
} elseif ($action == 'edit' && $key != '') {
[edit_upload_vars]
[update_query]
	if ($result) {
		$message = 'The [db_table_name] record was saved.';
	}
}
?>
<div class="[unique_table_name]_holder" id="[holder_id]">
<?php if ($message != '') { echo '<p class="qsMessage">' . htmlspecialchars($message) . '</p>'; } ?>
[form_contents]
</div>
