INSERT INTO [Jbsite_System] ([Info],[RegUser],[ArticleNum],[SoftNum],[PhotoNum],[CommentNum]) VALUES ('IxraRen网站,1,网站维护中，请稍后访问。,0,0:00-24:00,1,0,0,20,http://127.0.0.1/,IxraRen,IxraRen内容管理系统,1,/,.html,Copyright &copy; 2008 IxraRen',0,0,0,0,0)
GO
INSERT INTO [Jbsite_UserGroup] ([GroupName],[Setting],[IsLogin],[UserTotal]) VALUES ('普通会员','1,1,1,1,1,0,1,0',1,0)
GO
INSERT INTO [Jbsite_UserGroup] ([GroupName],[Setting],[IsLogin],[UserTotal]) VALUES ('高级会员','1,1,1,1,1,0,1,0',1,0)
GO
INSERT INTO [Jbsite_TempProject] ([Title],[Info],[Dir],[IsDefault]) VALUES ('默认方案','系统默认模板方案','default',1)
GO
