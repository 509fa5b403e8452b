/* [unique_table_name]: its filter inputs post <table>_<column>; its ajax file reads them into $filter, which getResultAsTable applies */
