<?php
$row = array();
if ($key != '') {
	$selectResult = runQuery("[select_query]");
	$row = $selectResult ? mysqli_fetch_assoc($selectResult) : array();
}
if ($key == '' || !$row) {
?>
<form class="[unique_table_name] [unique_table_name]_add" method="post" enctype="multipart/form-data" action="<?php echo basename(__FILE__); ?>" onsubmit="return qsSubmit(this);">
<input type="hidden" name="qs_action" value="add" />
<table>[table_caption]
[table_rows]
</table>
<input type="submit" value="Add" />
</form>
<?php } else { ?>
<form class="[unique_table_name] [unique_table_name]_edit" method="post" enctype="multipart/form-data" action="<?php echo basename(__FILE__); ?>" onsubmit="return qsSubmit(this);">
<input type="hidden" name="qs_action" value="edit" />
<input type="hidden" name="key" value="<?php echo htmlspecialchars($key); ?>" />
<table>[table_edit_caption]
[table_edit_rows]
</table>
<input type="submit" value="Save" /> [add_as_new]
</form>
<?php } ?>
