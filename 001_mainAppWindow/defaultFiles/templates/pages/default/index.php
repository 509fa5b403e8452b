<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title><?php echo htmlspecialchars($page); ?></title>
<link rel="stylesheet" type="text/css" href="[SCRIPTCSS]" />
<script type="text/javascript" src="[SCRIPTJS]"></script>
</head>
<body>
<div id="page">
	<div id="header">[[div:header]]</div>
	<div id="menu">[[div:menu]]</div>
	<div id="content">[[div:content]]</div>
	<div id="footer">[[div:footer]]</div>
</div>
</body>
</html>
