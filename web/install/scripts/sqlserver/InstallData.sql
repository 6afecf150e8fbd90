INSERT INTO [Jbsite_System] ([Info],[RegUser],[ArticleNum],[SoftNum],[PhotoNum],[CommentNum]) VALUES ('IxraRen网站,1,网站维护中，请稍后访问。,0,0:00-24:00,1,0,0,20,http://127.0.0.1/,IxraRen,IxraRen内容管理系统,1,/,.html,Copyright &copy; 2008 IxraRen',0,0,0,0,0)
GO
INSERT INTO [Jbsite_UserGroup] ([GroupName],[Setting],[IsLogin],[UserTotal]) VALUES ('普通会员','1,1,1,1,1,0,1,0',1,0)
GO
INSERT INTO [Jbsite_UserGroup] ([GroupName],[Setting],[IsLogin],[UserTotal]) VALUES ('高级会员','1,1,1,1,1,0,1,0',1,0)
GO
INSERT INTO [Jbsite_TempProject] ([Title],[Info],[Dir],[IsDefault]) VALUES ('默认方案','系统默认模板方案','default',1)
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('首页',1,'System','Default',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>首页 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>{$SiteName}</h1>
<div id="loginBar"><form id="loginForm" onsubmit="return getLoginBar(1)">用户名：<input name="name" /> 密码：<input name="pass" type="password" /> <input type="submit" value="登录" /></form></div>
<div id="placard"></div>
<div id="newList">{$NewList}</div>
<div id="vote"></div>
<script type="text/javascript">getLoginBar(0); ajaxFill("ajaxPlacard", "&ChannelId=0", "placard"); ajaxFill("ajaxVote", "&ChannelId=0", "vote");</script>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('Digg排行',1,'Plus','Digg',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>Digg排行 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>{$ChannelName} - Digg排行</h1>
{$DiggList}
<div class="pages">{$PageBar}</div>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('友情链接',1,'Plus','FLink',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>友情链接 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>友情链接</h1>
{$FLinkList}
<p><a href="{$SiteDir}plus/flinkadd.aspx?ch={$ChannelId}">申请链接</a></p>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('申请友情链接',1,'Plus','FLinkAdd',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>申请友情链接 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>申请友情链接</h1>
<form onsubmit="return addLink(this)"><input type="hidden" name="ccid" value="{$ChannelId}" />
<p>网站名称：<input name="title" /></p>
<p>网站地址：<input name="url" value="http://" /></p>
<p>Logo地址：<input name="imgpath" /></p>
<p>网站简介：<textarea name="info"></textarea></p>
<p><input type="submit" value="提交申请" /></p></form>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('高级搜索',1,'Plus','HeightSearch',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>高级搜索 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>高级搜索</h1>
<form method="post" action="{$SiteDir}plus/search.aspx"><input type="hidden" name="ch" value="{$ChannelId}" />
<p>栏目：<select name="c">{$ClassOptions}</select></p>
<p>搜索：<select name="t"><option value="title">标题</option><option value="tag">标签</option></select> <input name="keys" /> <input type="submit" value="搜索" /></p></form>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('公告',1,'Plus','Placard',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>公告 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>{$PlacardTitle}</h1>
<p>{$PlacardAddTime}</p>
<div>{$PlacardContent}</div>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('RSS订阅',1,'Plus','RssMap',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>RSS订阅 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>RSS订阅</h1>
{$ChannelList}
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('搜索结果',1,'Plus','Search',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>搜索结果 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>搜索：{$SearchKeys}</h1>
{$SearchList}
<div class="pages">{$PageBar}</div>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('网站地图',1,'Plus','SiteMap',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>网站地图 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>网站地图</h1>
{$ChannelList}
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
INSERT INTO [Jbsite_Template] ([Title],[PId],[Type],[SType],[IsDefault],[Source]) VALUES ('调查结果',1,'Plus','Vote',1,'<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>调查结果 - {$SiteName}</title>
<meta name="keywords" content="{$SiteKeyWords}" />
<meta name="description" content="{$SiteDescription}" />
<script type="text/javascript">var siteDir = "{$SiteDir}";</script>
<script type="text/javascript" src="{$SiteDir}js/common.js"></script>
</head>
<body>
<div id="nav">{$SiteNav}</div>
<h1>{$VoteTitle}</h1>
{$VoteList}
<p>共 {$VoteTotal} 票</p>
<div id="footer">{$SiteCopyright}</div>
</body>
</html>')
GO
