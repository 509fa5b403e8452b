<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title><?php echo htmlspecialchars($page); ?></title>
<link rel="stylesheet" type="text/css" href="_css/site.css" />
<link rel="stylesheet" type="text/css" href="[SCRIPTCSS]" />
<script type="text/javascript" src="[SCRIPTJS]"></script>
</head>
<body>
<div id="page">
	<div class="qsDiv" id="header"></div>
	<div class="qsDiv" id="menu"></div>
	<div class="qsDiv" id="content"></div>
	<div class="qsDiv" id="footer"></div>
</div>
</body>
</html>
