<?php
$published = false;
[include_path]
error_reporting($published ? 0 : E_ALL & ~E_NOTICE & ~E_WARNING & ~E_DEPRECATED);
mysqli_report(MYSQLI_REPORT_OFF);
// [editor_config_start]
$db_host = '[db_host]';
$db_port = ltrim('[db_port]', ':');
$db_name = '[db_name]';
$db_user = '[db_user]';
$db_password = '[db_password]';
$sqlcon = mysqli_connect($db_host, $db_user, $db_password, $db_name, $db_port == '' ? 3306 : (int)$db_port);
if (!$sqlcon) {
	die('Cannot connect to the database ' . $db_name . ' on ' . $db_host . ': ' . mysqli_connect_error());
}
mysqli_set_charset($sqlcon, 'utf8');
// [editor_config_end]
?>
