?><?php
function getChildTable_[unique_table_name]($result) {
?>
<table class="[box_wrapper] childTable">
<tr>[table_headers]</tr>
<?php
	while ($row = mysqli_fetch_assoc($result)) {
		$php = $row;
[php_core_variables]
[php_variables]
?>
<tr>[table_rows]</tr>
<?php
	}
?>
</table>
<?php
}
