ALTER TABLE [Jbsite_Article] ADD [Order_View] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Article] ADD [Order_Comment] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Article] ADD [Order_Digg] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Soft] ADD [Order_View] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Soft] ADD [Order_Comment] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Soft] ADD [Order_Digg] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Photo] ADD [Order_View] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Photo] ADD [Order_Comment] int NOT NULL DEFAULT 0
GO
ALTER TABLE [Jbsite_Photo] ADD [Order_Digg] int NOT NULL DEFAULT 0
GO
