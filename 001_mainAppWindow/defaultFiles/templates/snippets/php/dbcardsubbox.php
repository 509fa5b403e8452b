?><?php
function getResultAsCards_[unique_table_name]($result, $cards) {
	$perRow = max(1, (int)'[cards_per_row]');
	$count = 0;
?>
<table class="[unique_table_name]">[table_caption]
<tr>
<?php
	while ($row = mysqli_fetch_assoc($result)) {
		$php = $row;
[php_core_variables]
		if ($count > 0 && $count % $perRow == 0) {
			echo "</tr>\r\n<tr>";
		}
		$count++;
?>
<td class="card">[card_html]</td>
<?php
	}
?>
</tr>
</table>
<?php
}
