function getFilter_[unique_table_name]() {
	$filter = array();
	/* row values: [php_core_variables_sort] */
	[sort_cases]
	return $filter;
}
