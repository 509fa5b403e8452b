<?php
/*
 * The runtime of a generated site (includes/sitewide_functions.php). config.php includes it in every page and ajax file.
 * Requested in the browser as includes/sitewide_functions.php?js it sends the page side of the runtime (JavaScript).
 */
if (session_status() == PHP_SESSION_NONE && !headers_sent()) {
	session_start();
}

/* ---- database ---- */

/* $params: the values of the query's ?s (qsWhere), bound as parameters */
function runQuery($query, $params = array()) {
	global $sqlcon;
	$statement = count($params) ? mysqli_prepare($sqlcon, $query) : null;
	if ($statement === null) {
		$result = mysqli_query($sqlcon, $query);
	} else {
		$result = $statement && mysqli_stmt_bind_param($statement, str_repeat('s', count($params)), ...$params) && mysqli_stmt_execute($statement) ? mysqli_stmt_get_result($statement) : false;
	}
	if ($result === false) {
		echo presentError($statement ? mysqli_stmt_error($statement) : mysqli_error($sqlcon));
	}
	return $result;
}

function rowCount($result) {
	global $sqlcon;
	if ($result instanceof mysqli_result) {
		return mysqli_num_rows($result);
	}
	return $result ? mysqli_affected_rows($sqlcon) : 0;
}

function presentError($message) {
	return '<div class="qsError">' . htmlspecialchars($message, ENT_QUOTES) . '</div>';
}

/* a posted 'column=value' (showDetail's detail_where, a child box's child_where): the condition on the column, with
   its value in $params for the query's ?; nothing when no column is posted */
function qsWhere($field, &$params) {
	$where = explode('=', isset($_POST[$field]) ? $_POST[$field] : '', 2);
	$params = (count($where) == 2 && preg_match('/^\w+$/', $where[0])) ? array($where[1]) : array();
	return count($params) ? '`' . $where[0] . '` = ?' : '';
}

function qsEscape($value) {
	global $sqlcon;
	return mysqli_real_escape_string($sqlcon, (string)$value);
}

/* the mysql_ functions PHP 7 dropped, for the code generated with them */
if (!function_exists('mysql_real_escape_string')) {
	function mysql_real_escape_string($value) {
		return qsEscape($value);
	}
	function mysql_escape_string($value) {
		return qsEscape($value);
	}
	function mysql_fetch_assoc($result) {
		return $result ? mysqli_fetch_assoc($result) : false;
	}
}

/* ---- security: a sign-in box keeps $_SESSION["sGroup_<box>"] (the user), $_SESSION["sGroup_<box>_<level column>"]
   (the user's level) and $_SESSION['<box>'] (the user's row); a box asking for level n shows to users of level n or more ---- */

function qsSignedIn($box = '') {
	if ($box != '') {
		return isset($_SESSION['sGroup_' . $box]);
	}
	foreach (array_keys($_SESSION) as $key) {
		if (strpos($key, 'sGroup_') === 0) {
			return true;
		}
	}
	return false;
}

function userLevel($allowed) {
	return (bool)$allowed;
}

/* '' = public; 'pageTable' = any signed-in user;
   security_<box>_box_<box>_col_<column>_level_<n>_check (PHP) or security_js_<box>_box_<box>_col_<column>_jslevel_<n> (JS) */
function checkSecurity($name) {
	if ($name == '' || $name === null) {
		return true;
	}
	if ($name == 'pageTable') {
		return qsSignedIn();
	}
	if (preg_match('/^security_(?:js_)?(.*)_box_\1_col_(.*)_(?:js)?level_(-?\d+)(?:_check)?$/', $name, $m)) {
		return qsSignedIn($m[1]) && isset($_SESSION['sGroup_' . $m[1] . '_' . $m[2]]) && $_SESSION['sGroup_' . $m[1] . '_' . $m[2]] >= (int)$m[3];
	}
	return false;
}

$filterSecure = qsSignedIn();

/* the check of the $security the box's ajax, export or page file set (none set: public) */
function qsAllowed() {
	global $security;
	return checkSecurity(isset($security) ? $security : '');
}

/* a sign-in box: signs in on its form's post, signs out on ?signout=<box> */
function signin($box, $table, $userCol, $passCol, $levelCol, $md5, $onPage, $outPage) {
	if (isset($_GET['signout']) && $_GET['signout'] == $box) {
		foreach (array_keys($_SESSION) as $key) {
			if ($key == $box || $key == 'sGroup_' . $box || strpos($key, 'sGroup_' . $box . '_') === 0) {
				unset($_SESSION[$key]);
			}
		}
		if ($outPage != '') {
			header('Location: ' . $outPage);
			exit;
		}
		return '';
	}
	if (!isset($_POST['qs_signin']) || $_POST['qs_signin'] != $box) {
		return '';
	}
	$password = isset($_POST['qs_password']) ? $_POST['qs_password'] : '';
	if ($md5) {
		$password = md5($password);
	}
	$user = isset($_POST['qs_user']) ? $_POST['qs_user'] : '';
	$result = runQuery("SELECT * FROM `" . $table . "` WHERE `" . $userCol . "` = '" . qsEscape($user) . "' AND `" . $passCol . "` = '" . qsEscape($password) . "'");
	$row = $result ? mysqli_fetch_assoc($result) : null;
	if (!$row) {
		return 'The user name or the password is wrong.';
	}
	$_SESSION['sGroup_' . $box] = $user;
	$_SESSION[$box] = $row;
	if ($levelCol != '') {
		$_SESSION['sGroup_' . $box . '_' . $levelCol] = $row[$levelCol];
	}
	if ($onPage != '') {
		header('Location: ' . $onPage);
		exit;
	}
	return '';
}

/* ---- listing: the page's stub (pageStub/<page>_stub.php) holds the functions of its boxes ---- */

function qsLoadPage() {
	global $page;
	if (!empty($page) && file_exists('pageStub/' . $page . '_stub.php')) {
		include_once('pageStub/' . $page . '_stub.php');
	}
}

function qsBoxName($name) {
	return preg_replace('/^(getSortFilterTable_|getSortFilterCards_|getSortFilterQueryCards_|getSortFilterQuery_|getChildTable_|getResultAsTable_)/', '', $name);
}

/* new pager(ajax file, form, form id, show all, mid range, prev text, next text[, extra]) as the generated files call it */
class pager {
	public $formId, $showAll, $midRange, $prevTxt, $nextTxt;
	public $page = 1, $perPage = 10, $pages = 1, $total = 0, $all = false;

	function __construct($ajaxFile, $formName, $formId, $showAll = 'False', $midRange = 5, $prevTxt = 'Prev', $nextTxt = 'Next') {
		$this->formId = $formId;
		$this->showAll = strtolower((string)$showAll) == 'true';
		$this->midRange = max(1, (int)$midRange);
		$this->prevTxt = $prevTxt;
		$this->nextTxt = $nextTxt;
		foreach (array('items_per_page', 'cards_per_page') as $field) {
			if (isset($_REQUEST[$field]) && (int)$_REQUEST[$field] > 0) {
				$this->perPage = (int)$_REQUEST[$field];
			}
		}
		$this->page = isset($_REQUEST['qs_page']) ? max(1, (int)$_REQUEST['qs_page']) : 1;
		$this->all = $this->showAll && !empty($_REQUEST['qs_all']);
	}

	/* the LIMIT clause for a result of $total rows */
	function limit($total) {
		$this->total = $total;
		$this->pages = max(1, (int)ceil($total / $this->perPage));
		$this->page = min($this->page, $this->pages);
		return $this->all ? '' : ' LIMIT ' . (($this->page - 1) * $this->perPage) . ', ' . $this->perPage;
	}

	function link($page, $text) {
		return '<a href="javascript:;" onclick="qsPage(\'' . qsBoxName(str_replace('.php', '', $this->formId)) . '\',' . $page . ');">' . $text . '</a> ';
	}

	function render() {
		$html = '<div class="qsPager">';
		if ($this->page > 1 && !$this->all) {
			$html .= $this->link($this->page - 1, htmlspecialchars($this->prevTxt));
		}
		$from = max(1, $this->page - $this->midRange);
		$to = min($this->pages, $this->page + $this->midRange);
		for ($i = $from; $i <= $to; $i++) {
			$html .= ($i == $this->page && !$this->all) ? '<span class="current">' . $i . '</span> ' : $this->link($i, $i);
		}
		if ($this->page < $this->pages && !$this->all) {
			$html .= $this->link($this->page + 1, htmlspecialchars($this->nextTxt));
		}
		if ($this->showAll && $this->pages > 1) {
			$html .= $this->link('0,1', 'All');
		}
		return $html . '</div>';
	}
}

/* new cardPager(form[, filter inputs]): marks a card box's call of getResultAsTable */
class cardPager {
}

function qsTrimQuery($query) {
	return rtrim(trim($query), ';');
}

/* marks the option of a filter list that the box was filtered by (the ajax file gets the list's value posted) */
function qsSel($field, $value) {
	return (isset($_POST[$field]) && trim($_POST[$field]) == trim($value)) ? ' selected="selected"' : '';
}

/* the filter a box posts: its ajax file reads the filter inputs (<table>_<column>) into $filter[<column>]; a list's value
   is matched whole, a text filter's comes in an array: the text the column starts with, or in an array of its own, a text it holds */
function qsFilterWhere() {
	global $filter;
	$where = array();
	foreach (is_array($filter) ? $filter : array() as $column => $value) {
		$before = null;		/* for a text filter: what may stand before its text */
		if (is_array($value)) {
			$value = reset($value);
			$before = is_array($value) ? '%' : '';
			$value = is_array($value) ? reset($value) : $value;
		}
		if ($value !== '' && $value !== null && $value !== false && preg_match('/^\w+$/', $column)) {
			$where[] = '`' . $column . ($before === null ? "` = '" . qsEscape($value) : "` LIKE '" . $before . qsEscape(addcslashes($value, '%_\\')) . '%') . "'";
		}
	}
	return count($where) ? ' WHERE ' . implode(' AND ', $where) : '';
}

/* the sort a box posts (qs_sort, qs_dir), checked by its getSort_<box>() (dbtablesubbox_sort.php); rows of one value are
   ordered by all their columns, so that the pages of $query neither repeat nor skip one */
function qsSortOrder($box, $query, $params = array()) {
	$column = isset($_REQUEST['qs_sort']) ? $_REQUEST['qs_sort'] : '';
	if (function_exists('getSort_' . $box)) {
		$column = call_user_func('getSort_' . $box, $column);
	}
	if ($column == '' || !preg_match('/^\w+$/', $column)) {
		return '';
	}
	$order = ' ORDER BY `' . $column . '`' . ((isset($_REQUEST['qs_dir']) && $_REQUEST['qs_dir'] == 'desc') ? ' DESC' : '');
	$result = runQuery('SELECT * FROM (' . $query . ') AS qs_result LIMIT 0', $params);
	foreach ($result ? mysqli_fetch_fields($result) : array() as $field) {
		$order .= ', `' . $field->name . '`';
	}
	return $order;
}

/* getResultAsTable($query, $pager, $name[, $params]) for tables, getResultAsTable($query, $cards, $pager, $name) for cards */
function getResultAsTable($query, $a = null, $b = null, $c = null) {
	$params = is_array($c) ? $c : array();
	if (func_num_args() > 3 && !is_array($c)) {
		$cards = $a;
		$pager = $b;
		$name = $c;
	} else {
		$cards = null;
		$pager = $a;
		$name = $b;
	}
	if (!qsAllowed()) {
		return '';
	}
	qsLoadPage();
	$box = qsBoxName($name);
	$sql = qsTrimQuery($query);
	$added = qsFilterWhere() . qsSortOrder($box, $sql, $params);
	/* the query runs as written (a join may repeat a column name, which a derived table refuses); it is wrapped only
	   when a filter or a sort is added, or when the page's LIMIT is added to a query that ends in a LIMIT of its own */
	if ($added != '' || ($pager instanceof pager && preg_match('/\bLIMIT\s+\d+(\s*(,|OFFSET)\s*\d+)?$/i', $sql))) {
		$sql = 'SELECT * FROM (' . $sql . ') AS qs_result' . $added;
	}
	$limit = '';
	if ($pager instanceof pager) {
		$limit = $pager->limit(rowCount(runQuery($sql, $params)));
	}
	$result = runQuery($sql . $limit, $params);
	if (!$result) {
		return '';
	}
	ob_start();
	if (function_exists($name)) {
		call_user_func($name, $result);
	} elseif ($cards !== null && function_exists('getResultAsCards_' . $box)) {
		call_user_func('getResultAsCards_' . $box, $result, $cards);
	} elseif (function_exists('getResultAsTable_' . $box)) {
		call_user_func('getResultAsTable_' . $box, $result);
	} else {
		echo '<!-- ' . htmlspecialchars($name) . ' has no output here -->';
	}
	if ($pager instanceof pager) {
		echo $pager->render();
	}
	return ob_get_clean();
}

/* shows the first row of $query (its ?s bound to $params) through getDetail_<name>($row) and returns the row */
function getDetail($query, $name, $params = array()) {
	if (!qsAllowed() || preg_match('/\bWHERE\s*$/i', trim($query))) {
		return null;
	}
	qsLoadPage();
	$result = runQuery($query, $params);
	$row = $result ? mysqli_fetch_assoc($result) : null;
	if ($row && function_exists('getDetail_' . $name)) {
		call_user_func('getDetail_' . $name, $row);
	} elseif ($row) {
		echo '<!-- ' . htmlspecialchars($name) . ' has no detail here -->';
	}
	return $row;
}

function exportCSV($query, $name) {
	if (!qsAllowed()) {
		return;
	}
	$result = runQuery(qsTrimQuery($query));
	header('Content-Type: text/csv; charset=utf-8');
	header('Content-Disposition: attachment; filename="' . $name . '.csv"');
	$out = fopen('php://output', 'w');
	$first = true;
	while ($result && $row = mysqli_fetch_assoc($result)) {
		if ($first) {
			fputcsv($out, array_keys($row));
			$first = false;
		}
		fputcsv($out, $row);
	}
	fclose($out);
}

function exportXML($query, $name) {
	if (!qsAllowed()) {
		return;
	}
	$result = runQuery(qsTrimQuery($query));
	header('Content-Type: text/xml; charset=utf-8');
	header('Content-Disposition: attachment; filename="' . $name . '.xml"');
	echo '<?xml version="1.0" encoding="utf-8"?>' . "\n<" . $name . ">\n";
	while ($result && $row = mysqli_fetch_assoc($result)) {
		echo "<row>";
		foreach ($row as $column => $value) {
			echo '<' . $column . '>' . htmlspecialchars((string)$value, ENT_XML1) . '</' . $column . '>';
		}
		echo "</row>\n";
	}
	echo '</' . $name . ">\n";
}

/* ---- the page side, sent as functions.php?js ---- */
if (isset($_GET['js']) && realpath($_SERVER['SCRIPT_FILENAME']) == __FILE__) {
	header('Content-Type: text/javascript; charset=utf-8');
	header('Cache-Control: no-cache');
	$user = array();
	foreach ($_SESSION as $key => $value) {
		if (strpos($key, 'sGroup_') === 0) {
			$user[$key] = $value;
		}
	}
	echo 'var qsUser = ' . json_encode((object)$user) . ";\n";
?>
var bodyHTML = '', runCount = 0, qsWaiting = [], qsState = {};

/* the box scripts make a pager and register their forms; the ajax file pages (pager in PHP) and each box loads itself */
function pager() {
}

function qsBoxName(name) {
	return String(name).replace(/\.php$/, '').replace(/^(getSortFilterTable_|getSortFilterCards_|getSortFilterQueryCards_|getSortFilterQuery_|getChildTable_|getResultAsTable_)/, '');
}

function registerPager() {
}

function checkSecurity(name) {
	if (!name) { return true; }
	var signedIn = false, key;
	for (key in qsUser) { signedIn = true; }
	if (name == 'pageTable') { return signedIn; }
	var m = /^security_(?:js_)?(.*)_box_\1_col_(.*)_(?:js)?level_(-?\d+)(?:_check)?$/.exec(name);
	if (!m) { return false; }
	var level = qsUser['sGroup_' + m[1] + '_' + m[2]];
	return ('sGroup_' + m[1]) in qsUser && level !== undefined && Number(level) >= Number(m[3]);
}

/* in a box script: a place for the result, filled from <box>_ajax.php once the page is loaded */
function getResultAsTable(query, paged, fn) {
	var name = qsBoxName(fn);
	qsWaiting.push(name);
	return '<div class="qsResult" id="' + name + '_result"></div>';
}

function qsPost(url, data, done) {
	var request = new XMLHttpRequest();
	request.open('POST', url, true);
	request.onload = function () { done(request.responseText); };
	request.send(data);
}

function qsLoad(name, values) {
	var form = document.getElementById(name + '.php');
	var data = form ? new FormData(form) : new FormData();
	var place = document.getElementById(name + '_result');
	var state = qsState[name] = qsState[name] || {};
	var fields = place ? place.querySelectorAll('input[name], select[name]') : [];
	var key, i;
	for (i = 0; i < fields.length; i++) {
		if (fields[i].name.indexOf('[') == -1 && (fields[i].type != 'checkbox' || fields[i].checked)) { data.append(fields[i].name, fields[i].value); }
	}
	for (key in values || {}) { state[key] = values[key]; }
	for (key in state) { data.append(key, state[key]); }
	qsPost(name + '_ajax.php', data, function (html) {
		if (place) { place.innerHTML = html; }
	});
}

/* an add or edit form posts to its ajax file and shows the answer in its place */
function qsSubmit(form) {
	var holder = form.closest('div[class$="_holder"]');
	if (!holder || !window.FormData) { return true; }
	qsPost(form.getAttribute('action'), new FormData(form), function (html) { holder.outerHTML = html; });
	return false;
}

function qsPage(name, page, all) {
	qsLoad(name, { qs_page: page, qs_all: all ? 1 : '' });
}

function qsSort(name, column, dir) {
	qsLoad(name, { qs_sort: column, qs_dir: dir || 'asc', qs_page: 1 });
}

/* the table headers' sort links and the filter inputs of the columns */
function sortBy(column, dir, sortColumn, ajaxFile, formName) {
	qsSort(qsBoxName(formName), column, String(dir).toLowerCase());
	return false;
}

/* setSortable(wrapper, 'th.sortable', '#wrapper', '') for each sortable column: the header's sortBy link sorts */
function setSortable() {
}

/* the box reloads with the inputs of its result, the filter inputs among them, posted under their names */
function qsFilter(ajaxFile) {
	qsLoad(qsBoxName(String(ajaxFile).replace(/^\.\//, '').replace(/_ajax\.php$/, '')), { qs_page: 1 });
}

function filterText(id, ajaxFile) {
	qsFilter(ajaxFile);
}

function filterList(select, id, ajaxFile) {
	qsFilter(ajaxFile);
}

function qsSortColumn(formId) {
	var form = document.getElementById(formId);
	var select = form && form.parentNode ? form.parentNode.querySelector('select') : null;
	return select ? select.value : '';
}

function sortCards(ajaxFile, formName, formId) {
	qsSort(qsBoxName(formName), qsSortColumn(formId), 'asc');
}

function sortCardsDesc(ajaxFile, formName, formId) {
	qsSort(qsBoxName(formName), qsSortColumn(formId), 'desc');
}

/* showDetail(detail page, 'key=value') shows <detail page>_ajax.php in an overlay; it posts the column and the value
   (detail_where: 'column=value'), which the ajax file's qsWhere makes the query's condition */
function showDetail(detailPage, where) {
	if (!where || String(where).indexOf('=') == -1) { return; }
	var at = where.indexOf('=');
	var data = new FormData();
	data.append('detail_where', where.substring(0, at) + '=' + decodeURIComponent(where.substring(at + 1)));
	qsPost(qsBoxName(detailPage) + '_ajax.php', data, function (html) {
		var overlay = document.getElementById('qsDetailOverlay');
		if (!overlay) {
			overlay = document.createElement('div');
			overlay.id = 'qsDetailOverlay';
			overlay.className = 'detailOverlay';
			overlay.style.cssText = 'position:fixed; top:10%; left:20%; background:#fff; border:1px solid #888; padding:1em; z-index:1000;';
			document.body.appendChild(overlay);
		}
		overlay.innerHTML = '<a href="javascript:;" class="closeOverlay" onclick="this.parentNode.style.display=\'none\';">close X</a>' + html;
		overlay.style.display = 'block';
	});
}

function ClearField(field, defaultValue) {
	if (field.value == defaultValue) { field.value = ''; field.style.color = ''; }
}

function uponclick(id) {
	var option = document.getElementById(id);
	if (option && option.previousElementSibling) { option.parentNode.insertBefore(option, option.previousElementSibling); }
}

function downonclick(id, displayAs, add) {
	var option = document.getElementById(id);
	if (option && option.nextElementSibling) { option.parentNode.insertBefore(option.nextElementSibling, option); }
}

/* a filter input in a result reloads its box */
document.addEventListener('change', function (e) {
	var place = e.target.closest ? e.target.closest('.qsResult') : null;
	if (place && e.target.name && e.target.name.indexOf('[') == -1 && e.target.name != 'qs_sort_select' && !e.target.onchange && !e.target.onkeyup) {
		qsLoad(place.id.replace(/_result$/, ''), { qs_page: 1 });
	}
});

document.addEventListener('DOMContentLoaded', function () {
	var i;
	for (i = 0; i < qsWaiting.length; i++) { qsLoad(qsWaiting[i]); }
	runCount++;
});
<?php
	exit;
}
?>
