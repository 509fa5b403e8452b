<?php
include_once('config.php');
$security = '[security_name]';
if (!checkSecurity($security)) {
	echo 'Please sign in to delete from [db_table].';
	exit;
}
$key = isset($_REQUEST['key']) ? $_REQUEST['key'] : '';
if ($key != '') {
	$result = runQuery("DELETE FROM [db_table] WHERE [key_column] = '" . qsEscape($key) . "'");
	echo rowCount($result) . ' [db_table] record(s) deleted.';
}
?>
