function getSort_[unique_table_name]($sort) {
	/* row values: [php_core_variables_sort] */
	switch ($sort) {
		[sort_cases]
		default:
			/* none posted, or not a column of the box: the column the box's sort list marks (its default), if it marks one */
			$sort = preg_match('/value="(\w+)" selected="selected"/', getSortOptions_[unique_table_name](), $m) ? $m[1] : '';
	}
	return $sort;
}
function getSortOptions_[unique_table_name]() {
	return '[sort_options]';
}
