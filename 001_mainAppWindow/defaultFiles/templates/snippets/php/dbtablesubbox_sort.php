function getSort_[unique_table_name]($sort) {
	/* row values: [php_core_variables_sort] */
	switch ($sort) {
		[sort_cases]
		default:
			$sort = '';
	}
	return $sort;
}
function getSortOptions_[unique_table_name]() {
	return '[sort_options]';
}
