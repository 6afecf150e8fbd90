CREATE TABLE [Jbsite_Article] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[ClassId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[TColor] nvarchar(255),
	[AddDate] datetime,
	[Summary] ntext,
	[Editor] nvarchar(255),
	[Author] nvarchar(255),
	[ViewNum] int NOT NULL DEFAULT 0,
	[CommentNum] int NOT NULL DEFAULT 0,
	[DiggNum] int NOT NULL DEFAULT 0,
	[IsPass] int NOT NULL DEFAULT 0,
	[IsImg] int NOT NULL DEFAULT 0,
	[Img] nvarchar(255),
	[IsTop] int NOT NULL DEFAULT 0,
	[SpecialId] int NOT NULL DEFAULT 0,
	[SourceId] int NOT NULL DEFAULT 0,
	[Tags] nvarchar(255),
	[Correlation] nvarchar(255),
	[UserId] int NOT NULL DEFAULT 0,
	[Content] ntext,
	[UploadFiles] ntext,
	[Order_View] int NOT NULL DEFAULT 0,
	[Order_Comment] int NOT NULL DEFAULT 0,
	[Order_Digg] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Soft] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[ClassId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[TColor] nvarchar(255),
	[AddDate] datetime,
	[Summary] ntext,
	[Editor] nvarchar(255),
	[Author] nvarchar(255),
	[ViewNum] int NOT NULL DEFAULT 0,
	[CommentNum] int NOT NULL DEFAULT 0,
	[DiggNum] int NOT NULL DEFAULT 0,
	[IsPass] int NOT NULL DEFAULT 0,
	[IsImg] int NOT NULL DEFAULT 0,
	[Img] nvarchar(255),
	[IsTop] int NOT NULL DEFAULT 0,
	[SpecialId] int NOT NULL DEFAULT 0,
	[SourceId] int NOT NULL DEFAULT 0,
	[Tags] nvarchar(255),
	[Correlation] nvarchar(255),
	[UserId] int NOT NULL DEFAULT 0,
	[Version] nvarchar(255),
	[SType] nvarchar(255),
	[SLanguage] nvarchar(255),
	[CopyrightType] nvarchar(255),
	[OperatingSystem] nvarchar(255),
	[UnZipPass] nvarchar(255),
	[DemoUrl] nvarchar(255),
	[RegUrl] nvarchar(255),
	[DownUrl] ntext,
	[Order_View] int NOT NULL DEFAULT 0,
	[Order_Comment] int NOT NULL DEFAULT 0,
	[Order_Digg] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Photo] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[ClassId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[AddDate] datetime,
	[Summary] ntext,
	[Img] nvarchar(255),
	[IsPass] int NOT NULL DEFAULT 0,
	[Tags] nvarchar(255),
	[ViewNum] int NOT NULL DEFAULT 0,
	[CommentNum] int NOT NULL DEFAULT 0,
	[DiggNum] int NOT NULL DEFAULT 0,
	[Order_View] int NOT NULL DEFAULT 0,
	[Order_Comment] int NOT NULL DEFAULT 0,
	[Order_Digg] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Channel] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[Title] nvarchar(255),
	[Dir] nvarchar(255),
	[Enabled] int NOT NULL DEFAULT 0,
	[Info] ntext,
	[Type] nvarchar(255),
	[PId] int NOT NULL DEFAULT 0,
	[ItemName] nvarchar(255),
	[ItemUnit] nvarchar(255),
	[TemplateId] int NOT NULL DEFAULT 0,
	[TemplateDiss] int NOT NULL DEFAULT 0,
	[IsNav] int NOT NULL DEFAULT 0,
	[IsOut] int NOT NULL DEFAULT 0,
	[OutUrl] nvarchar(255),
	[Target] int NOT NULL DEFAULT 0,
	[TopicNum] int NOT NULL DEFAULT 0,
	[CommentNum] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Class] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[IsComment] int NOT NULL DEFAULT 0,
	[CommentNum] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_System] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[Info] ntext,
	[RegUser] int NOT NULL DEFAULT 0,
	[ArticleNum] int NOT NULL DEFAULT 0,
	[SoftNum] int NOT NULL DEFAULT 0,
	[PhotoNum] int NOT NULL DEFAULT 0,
	[CommentNum] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Comment] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[ClassId] int NOT NULL DEFAULT 0,
	[CId] int NOT NULL DEFAULT 0,
	[UserId] int NOT NULL DEFAULT 0,
	[AddDate] datetime,
	[Content] ntext,
	[IP] nvarchar(255),
	[UserName] nvarchar(255),
	[IsPass] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_FriendLink] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[Url] nvarchar(255),
	[ImgPath] nvarchar(255),
	[Info] ntext,
	[OrderNum] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 0,
	[Style] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Vote] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[VoteText] ntext,
	[VoteNum] ntext,
	[VoteTotal] int NOT NULL DEFAULT 0,
	[Type] int NOT NULL DEFAULT 0,
	[Lock] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Placard] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[Content] ntext,
	[AddTime] datetime
)
GO
CREATE TABLE [Jbsite_Tag] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[ClickTimes] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_User] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[UserName] nvarchar(255),
	[UserPass] nvarchar(255),
	[Question] nvarchar(255),
	[Answer] nvarchar(255),
	[Sex] int NOT NULL DEFAULT 0,
	[Email] nvarchar(255),
	[Group] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 0,
	[Cookies] nvarchar(255),
	[RegTime] datetime,
	[RegIp] nvarchar(255),
	[LastTime] datetime,
	[LastIp] nvarchar(255),
	[HomePage] nvarchar(255),
	[TrueName] nvarchar(255),
	[QQ] nvarchar(255),
	[ICQ] nvarchar(255),
	[MSN] nvarchar(255),
	[BirthDay] nvarchar(255),
	[ComeFrom] nvarchar(255),
	[Login] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_UserGroup] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[GroupName] nvarchar(255),
	[Setting] ntext,
	[IsLogin] int NOT NULL DEFAULT 0,
	[UserTotal] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Special] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[Info] ntext,
	[GroupName] nvarchar(255),
	[IsTop] int NOT NULL DEFAULT 0,
	[Img] nvarchar(255),
	[TemplateId] int NOT NULL DEFAULT 0,
	[PageSize] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Source] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[Url] nvarchar(255)
)
GO
CREATE TABLE [Jbsite_Template] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[Title] nvarchar(255),
	[PId] int NOT NULL DEFAULT 0,
	[Type] nvarchar(255),
	[SType] nvarchar(255),
	[IsDefault] int NOT NULL DEFAULT 0,
	[Source] ntext
)
GO
CREATE TABLE [Jbsite_TempLabel] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[Title] nvarchar(255),
	[Info] ntext,
	[PId] int NOT NULL DEFAULT 0,
	[Sort] int NOT NULL DEFAULT 0,
	[Source] ntext
)
GO
CREATE TABLE [Jbsite_TempProject] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[Title] nvarchar(255),
	[Info] ntext,
	[Dir] nvarchar(255),
	[IsDefault] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Thumb] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ChannelId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[iWidth] int NOT NULL DEFAULT 0,
	[iHeight] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Jbsite_Collection] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ItemId] int NOT NULL DEFAULT 0,
	[Title] nvarchar(255),
	[Content] ntext,
	[PhotoUrl] nvarchar(255),
	[IsImg] int NOT NULL DEFAULT 0,
	[Img] nvarchar(255)
)
GO
CREATE TABLE [Jbsite_CollItem] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[ItemName] nvarchar(255),
	[ChannelId] int NOT NULL DEFAULT 0,
	[PageSize] int NOT NULL DEFAULT 0,
	[ClassId] int NOT NULL DEFAULT 0,
	[SpecialId] int NOT NULL DEFAULT 0,
	[WebName] nvarchar(255),
	[WebUrl] nvarchar(255),
	[ItemDemo] ntext,
	[ListWebEncode] nvarchar(255),
	[ContentWebEncode] nvarchar(255),
	[ListStr] ntext,
	[LsString] ntext,
	[LoString] ntext,
	[HsString] ntext,
	[HoString] ntext,
	[TsString] ntext,
	[ToString] ntext,
	[CsString] ntext,
	[CoString] ntext,
	[NPsString] ntext,
	[NPoString] ntext,
	[AuthorStr] ntext,
	[SourceId] int NOT NULL DEFAULT 0,
	[Flag] int NOT NULL DEFAULT 0,
	[Hits] int NOT NULL DEFAULT 0,
	[Script_Iframe] int NOT NULL DEFAULT 0,
	[Script_Object] int NOT NULL DEFAULT 0,
	[Script_Script] int NOT NULL DEFAULT 0,
	[Script_Div] int NOT NULL DEFAULT 0,
	[Script_Table] int NOT NULL DEFAULT 0,
	[Script_Span] int NOT NULL DEFAULT 0,
	[Script_Img] int NOT NULL DEFAULT 0,
	[Script_Font] int NOT NULL DEFAULT 0,
	[Script_A] int NOT NULL DEFAULT 0,
	[Script_Html] int NOT NULL DEFAULT 0,
	[CollecNewsNum] int NOT NULL DEFAULT 0,
	[SaveFiles] int NOT NULL DEFAULT 0,
	[CollecOrder] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Rennovex_Master] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[Name] nvarchar(255),
	[UserFolder] nvarchar(255),
	[Password] nvarchar(255),
	[Regtime] datetime,
	[Question] nvarchar(255),
	[Answer] nvarchar(255),
	[Setting] ntext,
	[LastTime] datetime,
	[LastIP] nvarchar(255),
	[Cookiess] nvarchar(255),
	[State] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [Rennovex_ForbidIP] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[StartIP] float NOT NULL DEFAULT 0,
	[EndIP] float NOT NULL DEFAULT 0,
	[ExpireDate] datetime
)
GO
CREATE TABLE [Rennovex_ContentTemplate] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[Title] nvarchar(255),
	[Content] ntext,
	[ChannelId] int NOT NULL DEFAULT 0
)
GO
