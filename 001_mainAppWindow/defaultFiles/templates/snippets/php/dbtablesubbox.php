?><?php
function getResultAsTable_[unique_table_name]($result) {
	$sort = getSort_[unique_table_name](isset($_REQUEST['qs_sort']) ? $_REQUEST['qs_sort'] : '');
	$options = getSortOptions_[unique_table_name]();
	if ($sort != '') {
		/* the list marks the column the rows are sorted by; the generator's mark stands for the default */
		$options = str_replace(' selected="selected"', '', $options);
		$options = str_replace('value="' . $sort . '"', 'value="' . $sort . '" selected="selected"', $options);
	}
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
