<div class="[unique_table_name]">
<form action="#" method="post">
<table>[table_caption]
[table_rows]
</table>
<input type="submit" value="Add" />
</form>
</div>
