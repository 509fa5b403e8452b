?><?php
function getResultAsTable_[unique_table_name]($result) {
	$sort = isset($_REQUEST['qs_sort']) ? $_REQUEST['qs_sort'] : '';
	$options = str_replace(' selected="selected"', '', getSortOptions_[unique_table_name]());
	$options = str_replace('value="' . $sort . '"', 'value="' . $sort . '" selected="selected"', $options);
?>
<div class="sortBox"><select name="qs_sort_select" onchange="qsSort('[unique_table_name]', this.value);"><?php echo $options; ?></select></div>
<table class="[unique_table_name]">[table_caption]
<tr>[table_headers]</tr>
<?php
	while ($row = mysqli_fetch_assoc($result)) {
		$php = $row;
[php_core_variables]
[php_variables]
?>
<tr>[table_rows]</tr>
[inline_detail_data_evals]
<?php
	}
?>
[multi_select_options]
</table>
<?php
}
