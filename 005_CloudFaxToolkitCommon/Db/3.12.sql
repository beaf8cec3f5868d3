-- CloudFax Toolkit database, SQL Server (DalType SQL): the same tables as 3.12.sqlite, for a new
-- empty database, and the stored procedures that DalSql calls, each doing what DalFileNew's
-- statement for the same member does. Setup runs it batch by batch, cutting it at each separator
-- line below. DbVersionGet gives the database version (Build.Revision of the product version) as Version.

CREATE TABLE [dbo].[ConfigXml] ( [ConfigType] int NOT NULL, [ConfigXml] xml NULL, CONSTRAINT [PK_ConfigXml] PRIMARY KEY ([ConfigType]) )
GO

CREATE TABLE [dbo].[Alert] ( [Id] uniqueidentifier NOT NULL, [CreatedUtc] datetime NULL, [NodeName] nvarchar(50) NULL, [Controller] nvarchar(255) NULL, [Message] ntext NULL, CONSTRAINT [PK_Alert] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[CftLogin] ( [Id] uniqueidentifier NOT NULL, [UserId] nvarchar(255) NULL, [Password] nvarchar(255) NULL, [LastName] nvarchar(255) NULL, [FirstName] nvarchar(255) NULL, [Email] nvarchar(255) NULL, [Upn] nvarchar(255) NULL, [Sid] nvarchar(255) NULL, [CloudNameId] nvarchar(255) NULL, [IsCreatedFromSync] bit NULL, [CreatedUtc] datetime NULL, [CreatedBy] nvarchar(255) NULL, [LastUpdatedUtc] datetime NULL, [LastUpdatedBy] nvarchar(255) NULL, [ADSyncKey] nvarchar(255) NULL, CONSTRAINT [PK_CftLogin] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[Lease] ( [Id] uniqueidentifier NOT NULL, [Type] int NULL, [NodeClaim] nvarchar(50) NULL, [LeaseInfo] nvarchar(255) NULL, [StartUtc] datetime NULL, [ExpireUtc] datetime NULL, CONSTRAINT [PK_Lease] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[Process] ( [Id] uniqueidentifier NOT NULL, [ProcessType] int NULL, [Arguments] xml NULL, [IntervalSecs] int NULL, [LastCompletedUtc] datetime NULL, [NextStartUtc] datetime NULL, [NodeClaim] nvarchar(50) NULL, [Status] int NULL, [StatusInfo] ntext NULL, CONSTRAINT [PK_Process] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[MonitoringResult] ( [Id] uniqueidentifier NOT NULL, [MonitoringType] int NULL, [Description] nvarchar(255) NULL, [MonitoringResultInfo] ntext NULL, CONSTRAINT [PK_MonitoringResult] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[ProductCache] ( [Id] uniqueidentifier NOT NULL, [Name] nvarchar(255) NULL, [InboundNumber] nvarchar(50) NULL, [InboundCSID] nvarchar(50) NULL, [OutboundANI] nvarchar(50) NULL, [OutboundCSID] nvarchar(50) NULL, [FaxHeader] nvarchar(255) NULL, [DefaultCoverPageId] uniqueidentifier NULL, [Detail] ntext NULL, CONSTRAINT [PK_ProductCache] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[LoginInfoCache] ( [Id] uniqueidentifier NOT NULL, [PrimaryAccountId] uniqueidentifier NULL, [DefaultProductId] uniqueidentifier NULL, [NameId] nvarchar(255) NULL, [UserName] nvarchar(255) NULL, [IdentityName] nvarchar(255) NULL, [Acls] xml NULL, [EmrUserId] nvarchar(255) NULL, [EmrGroupId] nvarchar(255) NULL, [DefaultCoverPageId] uniqueidentifier NULL, [ContactEmail] nvarchar(255) NULL, [ADSyncKey] nvarchar(255) NULL, CONSTRAINT [PK_LoginInfoCache] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[FaxCoverPageCache] ( [Id] uniqueidentifier NOT NULL, [Name] nvarchar(255) NULL, [Desc] nvarchar(255) NULL, [RefEntityType] int NULL, [RefEntityId] uniqueidentifier NULL, [HtmlContent] ntext NULL, CONSTRAINT [PK_FaxCoverPageCache] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[ContactCache] ( [Id] uniqueidentifier NOT NULL, [Title] nvarchar(50) NULL, [FirstName] nvarchar(255) NULL, [LastName] nvarchar(255) NULL, [CompanyName] nvarchar(255) NULL, [Email] nvarchar(255) NULL, [FaxNumber] nvarchar(50) NULL, [MobileNumber] nvarchar(50) NULL, [PhoneNumber] nvarchar(50) NULL, [Type] int NULL, [OwnerId] uniqueidentifier NULL, [OwnerDisplayName] nvarchar(255) NULL, CONSTRAINT [PK_ContactCache] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[Device] ( [Id] uniqueidentifier NOT NULL, [Name] nvarchar(255) NULL, [Ip] nvarchar(50) NULL, [FaxConfigId] uniqueidentifier NULL, [PrintEnabled] bit NULL, CONSTRAINT [PK_Device] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[FaxConfigOutbound] ( [Id] uniqueidentifier NOT NULL, [Description] nvarchar(255) NULL, [WfUserId] uniqueidentifier NULL, [WfProductId] uniqueidentifier NULL, [WfCoversheetId] uniqueidentifier NULL, [OrigNumber] nvarchar(50) NULL, [OrigCsid] nvarchar(50) NULL, [Header] nvarchar(255) NULL, [JobName] nvarchar(255) NULL, [BillingCode] nvarchar(255) NULL, [FeedbackEmail] nvarchar(255) NULL, [CallBackUrl] nvarchar(255) NULL, [FromName] nvarchar(255) NULL, [CoversheetTo] nvarchar(255) NULL, [CoversheetToCompany] nvarchar(255) NULL, [CoversheetToFax] nvarchar(50) NULL, [CoversheetToPhone] nvarchar(50) NULL, [CoversheetFrom] nvarchar(255) NULL, [CoversheetFromCompany] nvarchar(255) NULL, [CoversheetFromFax] nvarchar(50) NULL, [CoversheetFromPhone] nvarchar(50) NULL, [CoversheetMessage] ntext NULL, [CoversheetMergeFirstFile] bit NULL, CONSTRAINT [PK_FaxConfigOutbound] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[FaxConfigOutboundMapping] ( [MappingValue] nvarchar(255) NOT NULL, [FaxConfigOutboundId] uniqueidentifier NULL, CONSTRAINT [PK_FaxConfigOutboundMapping] PRIMARY KEY ([MappingValue]) )
GO

CREATE TABLE [dbo].[DropFolderConfig] ( [Id] uniqueidentifier NOT NULL, [Description] nvarchar(255) NULL, [Enabled] bit NULL, [ProcessorType] int NULL, [GetResult] bit NULL, [CreateNotificationFile] bit NULL, [ExecuteString] nvarchar(255) NULL, [FilePattern] nvarchar(255) NULL, [ClaimSleepMSecs] int NULL, [CoversheetSourceType] int NULL, [CoversheetParamSourceType] int NULL, [ProductSourceType] int NULL, [FaxParamSourceType] int NULL, [WfUserSourceType] int NULL, [ProductConfigMapField] int NULL, [LoginConfigMapField] int NULL, [FaxConfigId] uniqueidentifier NULL, [NotificationSuccessTemplatePath] nvarchar(255) NULL, [NotificationFailureTemplatePath] nvarchar(255) NULL, [PrintResult] bit NULL, [PrintResultToSourceMfp] bit NULL, [PrintResultTemplate] nvarchar(255) NULL, [PrintResultDefaultPrinter] nvarchar(255) NULL, [DropFolderFullPath] nvarchar(255) NULL, [DropFolderPurgeActive] bit NULL, [DropFolderPurgeFileAgeSecs] int NULL, [TempFolderFullPath] nvarchar(255) NULL, [TempFolderPurgeActive] bit NULL, [TempFolderPurgeFileAgeSecs] int NULL, [SuccessFolderFullPath] nvarchar(255) NULL, [SuccessFolderPurgeActive] bit NULL, [SuccessFolderPurgeFileAgeSecs] int NULL, [FailFolderFullPath] nvarchar(255) NULL, [FailFolderPurgeActive] bit NULL, [FailFolderPurgeFileAgeSecs] int NULL, [NotificationFolderFullPath] nvarchar(255) NULL, [NotificationFolderPurgeActive] bit NULL, [NotificationFolderPurgeFileAgeSecs] int NULL, [CoversheetNewline] nvarchar(50) NULL, [UseEmailFromAddrForFeedback] bit NULL, [FeedbackEmailSourceType] int NULL, CONSTRAINT [PK_DropFolderConfig] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[ParseParameterMapping] ( [DropFolderConfigId] uniqueidentifier NOT NULL, [PrireniaParameter] nvarchar(255) NOT NULL, [ParseParameter] nvarchar(255) NULL, CONSTRAINT [PK_ParseParameterMapping] PRIMARY KEY ([DropFolderConfigId], [PrireniaParameter]) )
GO

CREATE TABLE [dbo].[DropFileInfo] ( [Id] uniqueidentifier NOT NULL, [OriginalFullPath] nvarchar(255) NOT NULL, [DropDirectoryPath] nvarchar(255) NOT NULL, [NodeClaim] nvarchar(50) NULL, [NodeClaimedUtc] datetime NULL, [ParseFileType] int NULL, [ParseProcessStatus] int NULL, [ParseInfoStr] ntext NULL, [CurrentFullPath] nvarchar(255) NULL, [SourceFolderConfigId] uniqueidentifier NULL, CONSTRAINT [PK_DropFileInfo] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[FaxInfoOutbound] ( [FaxId] uniqueidentifier NOT NULL, [TermNumber] nvarchar(50) NULL, [OrigNumber] nvarchar(50) NULL, [OrigCsid] nvarchar(50) NULL, [TermCsid] nvarchar(50) NULL, [Header] nvarchar(255) NULL, [JobName] nvarchar(255) NULL, [BillingCode] nvarchar(255) NULL, [FeedbackEmail] nvarchar(255) NULL, [CallBackUrl] nvarchar(255) NULL, [WfProductId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL, [WfUserId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL, [FromName] nvarchar(255) NULL, [ToName] nvarchar(255) NULL, [UseCoversheet] bit NULL, [UseWFDefaultCoversheet] bit NULL, [WfCoversheetId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL, [CoversheetTo] nvarchar(255) NULL, [CoversheetToCompany] nvarchar(255) NULL, [CoversheetToFax] nvarchar(50) NULL, [CoversheetToPhone] nvarchar(50) NULL, [CoversheetFrom] nvarchar(255) NULL, [CoversheetFromCompany] nvarchar(255) NULL, [CoversheetFromFax] nvarchar(50) NULL, [CoversheetFromPhone] nvarchar(50) NULL, [CoversheetMessage] ntext NULL, [CoversheetMergeFirstFile] bit NULL, [CoverSheetSubject] nvarchar(255) NULL, [AttachmentPaths] xml NULL, [SourceId] uniqueidentifier NULL, [Source] nvarchar(255) NULL, [SourceType] int NULL, [MfpName] nvarchar(255) NULL, [MfpIp] nvarchar(50) NULL, [WfApiFaxSendSubmitStatus] int NULL, [WfApiFaxSendSubmitUtc] datetime NULL, [WfApiFaxSendSubmitInfoStr] nvarchar(255) NULL, [WfApiFaxSendSubmitTimeMs] int NULL, [WfApiFaxResultRetrieveStatus] int NULL, [WfApiFaxResultRetrieveUtc] datetime NULL, [WfApiFaxResultRetrieveInfoStr] nvarchar(255) NULL, [WfApiFaxResultRetrieveTimeMs] int NULL, [WfApiSyncStateUtc] datetime NULL, [WfApiSyncStateTimeMs] int NULL, [WfApiSyncStateInfoStr] nvarchar(255) NULL, [CreatedUtc] datetime NULL, [CreationNode] nvarchar(50) NULL, [GetResult] bit NULL, [CreateNotificationFile] bit NULL, [NotificationFileStatus] int NULL, [PrintResult] bit NULL, [PrintResultStatus] int NULL, [TxApiJobId] uniqueidentifier NULL, [TxSentUtc] datetime NULL, [TxCompletedUtc] datetime NULL, [TxResultStatus] int NULL, [TxTotalPages] int NULL, [Custom1] nvarchar(255) NULL, [Custom2] nvarchar(255) NULL, [Custom3] nvarchar(255) NULL, [Custom4] nvarchar(255) NULL, [Custom5] nvarchar(255) NULL, [Custom6] nvarchar(255) NULL, [Custom7] nvarchar(255) NULL, [Custom8] nvarchar(255) NULL, [Custom9] nvarchar(255) NULL, [Custom10] nvarchar(255) NULL, [GetImages] bit NULL, [ImageDownloadStatus] int NULL, [ImageDownloadStatusInfoStr] nvarchar(255) NULL, [ImageDownloadUtc] datetime NULL, [ImageDownloadAveTimeMs] int NULL, [ImagePdfPath] nvarchar(255) NULL, [ImageTiffPath] nvarchar(255) NULL, [ActionsCreatedStatus] int NULL, [ActionsCreatedInfoStr] nvarchar(255) NULL, [ActionsCreatedUtc] datetime NULL, [ResubmitCount] int NULL, [ApiIdHistory] xml NULL, CONSTRAINT [PK_FaxInfoOutbound] PRIMARY KEY ([FaxId]) )
GO

CREATE TABLE [dbo].[FaxInfoInbound] ( [WfApiId] uniqueidentifier NOT NULL, [TermNumber] nvarchar(50) NOT NULL, [TermNumberReversed] nvarchar(50) NULL, [WfProductId] uniqueidentifier NULL, [OrigNumber] nvarchar(50) NULL, [TermCsid] nvarchar(50) NULL, [OrigCsid] nvarchar(50) NULL, [TxTotalPages] int NULL, [TxReceivedUtc] datetime NULL, [TxResultStatus] int NULL, [NodeClaim] nvarchar(50) NULL, [NodeClaimUtc] datetime NULL, [ImagePathTiff] nvarchar(255) NULL, [ImagePathPdf] nvarchar(255) NULL, [ImageDownloadStatus] int NULL, [ImageDownloadInfoStr] nvarchar(255) NULL, [ActionsCreatedStatus] int NULL, [Custom1] nvarchar(255) NULL, [Custom2] nvarchar(255) NULL, [Custom3] nvarchar(255) NULL, [Custom4] nvarchar(255) NULL, [Custom5] nvarchar(255) NULL, [Custom6] nvarchar(255) NULL, [Custom7] nvarchar(255) NULL, [Custom8] nvarchar(255) NULL, [Custom9] nvarchar(255) NULL, [Custom10] nvarchar(255) NULL, CONSTRAINT [PK_FaxInfoInbound] PRIMARY KEY ([WfApiId]) )
GO

CREATE TABLE [dbo].[InboundActionConfig] ( [Id] uniqueidentifier NOT NULL, [FaxNumber] nvarchar(50) NULL, [ActionType] int NULL, [ActionFileType] int NULL, [ActionInfo] nvarchar(255) NULL, [CreateMetaDataFile] bit NULL, [MetaDataTemplatePath] nvarchar(255) NULL, [ProcessOnFaxTxError] bit NULL, [Enabled] bit NULL, [CustomFileNameAppend] nvarchar(255) NULL, [StartUtc] datetime NULL, CONSTRAINT [PK_InboundActionConfig] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[InboundAction] ( [FaxInfoInboundId] uniqueidentifier NOT NULL, [InboundActionConfigId] uniqueidentifier NOT NULL, [NodeClaim] nvarchar(50) NULL, [NodeClaimUtc] datetime NULL, [Status] int NULL, [ProcessInfoStr] nvarchar(255) NULL, CONSTRAINT [PK_InboundAction] PRIMARY KEY ([FaxInfoInboundId], [InboundActionConfigId]) )
GO

CREATE TABLE [dbo].[OutboundActionConfig] ( [Id] uniqueidentifier NOT NULL, [Enabled] bit NULL, [SourceType] int NULL, [SourceId] uniqueidentifier NULL, [ActionType] int NULL, [ActionInfo] nvarchar(255) NULL, [UseResultMetaData] bit NULL, [ResultMetaDataFileName] nvarchar(255) NULL, [ResultMetaDataFileExt] nvarchar(50) NULL, [ResultMetaDataFileNameFormat] int NULL, [ResultMetaDataSuccessTemplate] nvarchar(255) NULL, [ResultMetaDataFailureTemplate] nvarchar(255) NULL, [UseFaxImage] bit NULL, [FaxImageFileName] nvarchar(255) NULL, [FaxImageFileNameFormat] int NULL, [FaxImageFileType] int NULL, [StartUtc] datetime NULL, [PrintToSourceMfp] bit NULL, [PrintPartialImage] bit NULL, [PartialPrintPageCount] int NULL, CONSTRAINT [PK_OutboundActionConfig] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[OutboundAction] ( [FaxInfoOutboundId] uniqueidentifier NOT NULL, [OutboundActionConfigId] uniqueidentifier NOT NULL, [NodeClaim] nvarchar(50) NULL, [NodeClaimUtc] datetime NULL, [Status] int NULL, [ProcessInfoStr] nvarchar(255) NULL, CONSTRAINT [PK_OutboundAction] PRIMARY KEY ([FaxInfoOutboundId], [OutboundActionConfigId]) )
GO

CREATE PROCEDURE [dbo].[DbVersionGet]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT '3.12' AS [Version];
END
GO

CREATE PROCEDURE [dbo].[CftLoginInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @UserId varchar(50) = NULL,
    @Password varchar(50) = NULL,
    @LastName varchar(50) = NULL,
    @FirstName varchar(50) = NULL,
    @Email varchar(50) = NULL,
    @Upn varchar(50) = NULL,
    @Sid varchar(50) = NULL,
    @CloudNameId varchar(50) = NULL,
    @CreatedBy varchar(50) = NULL,
    @LastUpdatedBy varchar(50) = NULL,
    @CreatedUtc datetime = NULL,
    @LastUpdatedUtc datetime = NULL,
    @IsCreatedFromSync bit = NULL,
    @ADSyncKey varchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[CftLogin] ( [Id] ,[UserId] ,[Password] ,[LastName] ,[FirstName] ,[Email] ,[Upn] ,[Sid]
        ,[CloudNameId] ,[IsCreatedFromSync] ,[CreatedUtc] ,[CreatedBy] ,[LastUpdatedUtc] ,[LastUpdatedBy] ,[ADSyncKey] )
    VALUES ( @Id ,@UserId ,@Password ,@LastName ,@FirstName ,@Email ,@Upn ,@Sid ,@CloudNameId ,@IsCreatedFromSync
        ,@CreatedUtc ,@CreatedBy ,@LastUpdatedUtc ,@LastUpdatedBy ,@ADSyncKey );
END
GO

CREATE PROCEDURE [dbo].[CftLoginUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @UserId varchar(50) = NULL,
    @Password varchar(50) = NULL,
    @LastName varchar(50) = NULL,
    @FirstName varchar(50) = NULL,
    @Email varchar(50) = NULL,
    @Upn varchar(50) = NULL,
    @Sid varchar(50) = NULL,
    @CloudNameId varchar(50) = NULL,
    @CreatedBy varchar(50) = NULL,
    @LastUpdatedBy varchar(50) = NULL,
    @CreatedUtc datetime = NULL,
    @LastUpdatedUtc datetime = NULL,
    @IsCreatedFromSync bit = NULL,
    @ADSyncKey varchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[CftLogin] SET [UserId] = @UserId ,[Password] = @Password ,[LastName] = @LastName
        ,[FirstName] = @FirstName ,[Email] = @Email ,[Upn] = @Upn ,[Sid] = @Sid ,[CloudNameId] = @CloudNameId
        ,[IsCreatedFromSync] = @IsCreatedFromSync ,[CreatedUtc] = @CreatedUtc ,[CreatedBy] = @CreatedBy
        ,[LastUpdatedUtc] = @LastUpdatedUtc ,[LastUpdatedBy] = @LastUpdatedBy ,[ADSyncKey] = @ADSyncKey
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[CftLoginDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[CftLogin] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[CftLoginGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[UserId] ,[Password] ,[LastName] ,[FirstName] ,[Email] ,[Upn] ,[Sid] ,[CloudNameId]
        ,[IsCreatedFromSync] ,[CreatedUtc] ,[CreatedBy] ,[LastUpdatedUtc] ,[LastUpdatedBy] ,[ADSyncKey]
    FROM [dbo].[CftLogin]
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[CftLoginGetBySid]
    @Sid varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[UserId] ,[Password] ,[LastName] ,[FirstName] ,[Email] ,[Upn] ,[Sid] ,[CloudNameId]
        ,[IsCreatedFromSync] ,[CreatedUtc] ,[CreatedBy] ,[LastUpdatedUtc] ,[LastUpdatedBy] ,[ADSyncKey]
    FROM [dbo].[CftLogin]
    WHERE [Sid] = @Sid;
END
GO

CREATE PROCEDURE [dbo].[CftLoginGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[UserId] ,[Password] ,[LastName] ,[FirstName] ,[Email] ,[Upn] ,[Sid] ,[CloudNameId]
        ,[IsCreatedFromSync] ,[CreatedUtc] ,[CreatedBy] ,[LastUpdatedUtc] ,[LastUpdatedBy] ,[ADSyncKey]
    FROM [dbo].[CftLogin];
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @OriginalFullPath varchar(255) = NULL,
    @DropDirectoryPath varchar(255) = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimedUtc datetime = NULL,
    @ParseFileType int = NULL,
    @ParseProcessStatus int = NULL,
    @ParseInfoStr varchar(max) = NULL,
    @CurrentFullPath varchar(255) = NULL,
    @SourceFolderConfigId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[DropFileInfo] ( [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc]
        ,[ParseFileType] ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId] )
    VALUES ( @Id ,@OriginalFullPath ,@DropDirectoryPath ,@NodeClaim ,@NodeClaimedUtc ,@ParseFileType
        ,@ParseProcessStatus ,@ParseInfoStr ,@CurrentFullPath ,@SourceFolderConfigId );
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoUpdateByID]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @OriginalFullPath varchar(255) = NULL,
    @DropDirectoryPath varchar(255) = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimedUtc datetime = NULL,
    @ParseFileType int = NULL,
    @ParseProcessStatus int = NULL,
    @ParseInfoStr varchar(max) = NULL,
    @CurrentFullPath varchar(255) = NULL,
    @SourceFolderConfigId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[DropFileInfo] SET [OriginalFullPath] = @OriginalFullPath ,[DropDirectoryPath] = @DropDirectoryPath
        ,[NodeClaim] = @NodeClaim ,[NodeClaimedUtc] = @NodeClaimedUtc ,[ParseFileType] = @ParseFileType
        ,[ParseProcessStatus] = @ParseProcessStatus ,[ParseInfoStr] = @ParseInfoStr
        ,[CurrentFullPath] = @CurrentFullPath ,[SourceFolderConfigId] = @SourceFolderConfigId
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoDeleteAll]
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[DropFileInfo];
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoDeleteById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[DropFileInfo] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoClaim]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @OriginalFullPath varchar(255) = NULL,
    @DropDirectoryPath varchar(255) = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimedUtc datetime = NULL,
    @ParseFileType int = NULL,
    @ParseProcessStatus int = NULL,
    @ParseInfoStr varchar(max) = NULL,
    @CurrentFullPath varchar(255) = NULL,
    @SourceFolderConfigId uniqueidentifier = NULL
AS
BEGIN
    -- A plain insert keyed on Id: the caller counts 1 as claimed; a duplicate Id fails.
    SET NOCOUNT OFF;
    INSERT INTO [dbo].[DropFileInfo] ( [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc]
        ,[ParseFileType] ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId] )
    VALUES ( @Id ,@OriginalFullPath ,@DropDirectoryPath ,@NodeClaim ,@NodeClaimedUtc ,@ParseFileType
        ,@ParseProcessStatus ,@ParseInfoStr ,@CurrentFullPath ,@SourceFolderConfigId );
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc] ,[ParseFileType]
        ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId]
    FROM [dbo].[DropFileInfo]
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoGetIncompleteByOrigFileName]
    @fileName varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc] ,[ParseFileType]
        ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId]
    FROM [dbo].[DropFileInfo]
    WHERE [OriginalFullPath] = @fileName AND [ParseProcessStatus] = 0;
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoGetFilesToParse]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc] ,[ParseFileType]
        ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId]
    FROM [dbo].[DropFileInfo]
    WHERE [NodeClaim] = @nodeName AND [ParseProcessStatus] = 0 AND [CurrentFullPath] <> [OriginalFullPath]
    ORDER BY [NodeClaimedUtc];
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoGetFilesToParseBySource]
    @nodeName varchar(50),
    @SourceFolderConfigId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc] ,[ParseFileType]
        ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId]
    FROM [dbo].[DropFileInfo]
    WHERE [NodeClaim] = @nodeName AND [ParseProcessStatus] = 0 AND [CurrentFullPath] <> [OriginalFullPath]
        AND [SourceFolderConfigId] = @SourceFolderConfigId
    ORDER BY [NodeClaimedUtc];
END
GO

CREATE PROCEDURE [dbo].[DropFileInfoGetTopByNodeClaimUtc]
    @NodeClaimedUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (100) [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc] ,[ParseFileType]
        ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId]
    FROM [dbo].[DropFileInfo]
    WHERE [NodeClaimedUtc] <= @NodeClaimedUtc;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetUndownloadedByNode]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode]
        ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet]
        ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax]
        ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone]
        ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType]
        ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus]
        ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile]
        ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc]
        ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7]
        ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr]
        ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr]
        ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs]
        ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc]
        ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject]
    FROM [dbo].[FaxInfoOutbound]
    WHERE [WfApiFaxSendSubmitStatus] = 1 AND [GetResult] = 1 AND [WfApiFaxResultRetrieveStatus] = 1 AND [GetImages] = 1
        AND [ImageDownloadStatus] = 0 AND [CreationNode] = @nodeName;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @FaxId uniqueidentifier = NULL,
    @TermNumber varchar(50) = NULL,
    @OrigNumber varchar(50) = NULL,
    @OrigCsid varchar(50) = NULL,
    @TermCsid varchar(50) = NULL,
    @Header varchar(255) = NULL,
    @JobName varchar(50) = NULL,
    @BillingCode varchar(50) = NULL,
    @FeedbackEmail varchar(50) = NULL,
    @CallBackUrl varchar(255) = NULL,
    @WfProductId uniqueidentifier = NULL,
    @WfUserId uniqueidentifier = NULL,
    @FromName varchar(255) = NULL,
    @ToName varchar(255) = NULL,
    @UseCoversheet bit = NULL,
    @UseWFDefaultCoversheet bit = NULL,
    @WfCoversheetId uniqueidentifier = NULL,
    @CoversheetTo varchar(50) = NULL,
    @CoversheetToCompany varchar(50) = NULL,
    @CoversheetToFax varchar(50) = NULL,
    @CoversheetToPhone varchar(50) = NULL,
    @CoversheetFrom varchar(50) = NULL,
    @CoversheetFromCompany varchar(50) = NULL,
    @CoversheetFromFax varchar(50) = NULL,
    @CoversheetFromPhone varchar(50) = NULL,
    @CoversheetMessage varchar(max) = NULL,
    @CoversheetMergeFirstFile bit = NULL,
    @AttachmentPaths xml = NULL,
    @ApiIdHistory xml = NULL,
    @SourceId uniqueidentifier = NULL,
    @Source varchar(255) = NULL,
    @SourceType int = NULL,
    @MfpName varchar(255) = NULL,
    @MfpIp varchar(50) = NULL,
    @WfApiFaxSendSubmitStatus int = NULL,
    @WfApiFaxSendSubmitUtc datetime = NULL,
    @WfApiFaxResultRetrieveStatus int = NULL,
    @WfApiFaxResultRetrieveUtc datetime = NULL,
    @CreatedUtc datetime = NULL,
    @CreationNode varchar(50) = NULL,
    @GetResult bit = NULL,
    @CreateNotificationFile bit = NULL,
    @NotificationFileStatus int = NULL,
    @PrintResult bit = NULL,
    @PrintResultStatus int = NULL,
    @TxApiJobId uniqueidentifier = NULL,
    @TxSentUtc datetime = NULL,
    @TxCompletedUtc datetime = NULL,
    @TxResultStatus int = NULL,
    @TxTotalPages int = NULL,
    @ResubmitCount int = NULL,
    @Custom1 varchar(255) = NULL,
    @Custom2 varchar(255) = NULL,
    @Custom3 varchar(255) = NULL,
    @Custom4 varchar(255) = NULL,
    @Custom5 varchar(255) = NULL,
    @Custom6 varchar(255) = NULL,
    @Custom7 varchar(255) = NULL,
    @Custom8 varchar(255) = NULL,
    @Custom9 varchar(255) = NULL,
    @Custom10 varchar(255) = NULL,
    @GetImages bit = NULL,
    @ImageDownloadStatus int = NULL,
    @ImageDownloadStatusInfoStr varchar(255) = NULL,
    @ImagePdfPath varchar(255) = NULL,
    @ImageTiffPath varchar(255) = NULL,
    @ActionsCreatedStatus int = NULL,
    @ActionsCreatedInfoStr varchar(255) = NULL,
    @WfApiFaxSendSubmitInfoStr varchar(255) = NULL,
    @WfApiFaxResultRetrieveInfoStr varchar(255) = NULL,
    @WfApiSyncStateInfoStr varchar(255) = NULL,
    @WfApiFaxSendSubmitTimeMs int = NULL,
    @WfApiFaxResultRetrieveTimeMs int = NULL,
    @WfApiSyncStateTimeMs int = NULL,
    @ImageDownloadAveTimeMs int = NULL,
    @WfApiSyncStateUtc datetime = NULL,
    @ImageDownloadUtc datetime = NULL,
    @ActionsCreatedUtc datetime = NULL,
    @CoverSheetSubject varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[FaxInfoOutbound] ( [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header]
        ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName]
        ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany]
        ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax]
        ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId]
        ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc]
        ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult]
        ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId]
        ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4]
        ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus]
        ,[ImageDownloadStatusInfoStr] ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus]
        ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr] ,[WfApiFaxSendSubmitTimeMs]
        ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs] ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs]
        ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc] ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount]
        ,[ApiIdHistory] ,[CoverSheetSubject] )
    VALUES ( @FaxId ,@TermNumber ,@OrigNumber ,@OrigCsid ,@TermCsid ,@Header ,@JobName ,@BillingCode ,@FeedbackEmail
        ,@CallBackUrl ,@WfProductId ,@WfUserId ,@FromName ,@ToName ,@UseCoversheet ,@UseWFDefaultCoversheet
        ,@WfCoversheetId ,@CoversheetTo ,@CoversheetToCompany ,@CoversheetToFax ,@CoversheetToPhone ,@CoversheetFrom
        ,@CoversheetFromCompany ,@CoversheetFromFax ,@CoversheetFromPhone ,@CoversheetMessage
        ,@CoversheetMergeFirstFile ,@AttachmentPaths ,@SourceId ,@Source ,@SourceType ,@MfpName ,@MfpIp
        ,@WfApiFaxSendSubmitStatus ,@WfApiFaxSendSubmitUtc ,@WfApiFaxResultRetrieveStatus ,@WfApiFaxResultRetrieveUtc
        ,@CreatedUtc ,@CreationNode ,@GetResult ,@CreateNotificationFile ,@NotificationFileStatus ,@PrintResult
        ,@PrintResultStatus ,@TxApiJobId ,@TxSentUtc ,@TxCompletedUtc ,@TxResultStatus ,@TxTotalPages ,@Custom1
        ,@Custom2 ,@Custom3 ,@Custom4 ,@Custom5 ,@Custom6 ,@Custom7 ,@Custom8 ,@Custom9 ,@Custom10 ,@GetImages
        ,@ImageDownloadStatus ,@ImageDownloadStatusInfoStr ,@ImagePdfPath ,@ImageTiffPath ,@ActionsCreatedStatus
        ,@ActionsCreatedInfoStr ,@WfApiFaxSendSubmitInfoStr ,@WfApiFaxSendSubmitTimeMs ,@WfApiFaxResultRetrieveInfoStr
        ,@WfApiFaxResultRetrieveTimeMs ,@WfApiSyncStateUtc ,@WfApiSyncStateTimeMs ,@WfApiSyncStateInfoStr
        ,@ImageDownloadUtc ,@ImageDownloadAveTimeMs ,@ActionsCreatedUtc ,@ResubmitCount ,@ApiIdHistory
        ,@CoverSheetSubject );
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundClaim]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @FaxId uniqueidentifier = NULL,
    @TermNumber varchar(50) = NULL,
    @OrigNumber varchar(50) = NULL,
    @OrigCsid varchar(50) = NULL,
    @TermCsid varchar(50) = NULL,
    @Header varchar(255) = NULL,
    @JobName varchar(50) = NULL,
    @BillingCode varchar(50) = NULL,
    @FeedbackEmail varchar(50) = NULL,
    @CallBackUrl varchar(255) = NULL,
    @WfProductId uniqueidentifier = NULL,
    @WfUserId uniqueidentifier = NULL,
    @FromName varchar(255) = NULL,
    @ToName varchar(255) = NULL,
    @UseCoversheet bit = NULL,
    @UseWFDefaultCoversheet bit = NULL,
    @WfCoversheetId uniqueidentifier = NULL,
    @CoversheetTo varchar(50) = NULL,
    @CoversheetToCompany varchar(50) = NULL,
    @CoversheetToFax varchar(50) = NULL,
    @CoversheetToPhone varchar(50) = NULL,
    @CoversheetFrom varchar(50) = NULL,
    @CoversheetFromCompany varchar(50) = NULL,
    @CoversheetFromFax varchar(50) = NULL,
    @CoversheetFromPhone varchar(50) = NULL,
    @CoversheetMessage varchar(max) = NULL,
    @CoversheetMergeFirstFile bit = NULL,
    @AttachmentPaths xml = NULL,
    @ApiIdHistory xml = NULL,
    @SourceId uniqueidentifier = NULL,
    @Source varchar(255) = NULL,
    @SourceType int = NULL,
    @MfpName varchar(255) = NULL,
    @MfpIp varchar(50) = NULL,
    @WfApiFaxSendSubmitStatus int = NULL,
    @WfApiFaxSendSubmitUtc datetime = NULL,
    @WfApiFaxResultRetrieveStatus int = NULL,
    @WfApiFaxResultRetrieveUtc datetime = NULL,
    @CreatedUtc datetime = NULL,
    @CreationNode varchar(50) = NULL,
    @GetResult bit = NULL,
    @CreateNotificationFile bit = NULL,
    @NotificationFileStatus int = NULL,
    @PrintResult bit = NULL,
    @PrintResultStatus int = NULL,
    @TxApiJobId uniqueidentifier = NULL,
    @TxSentUtc datetime = NULL,
    @TxCompletedUtc datetime = NULL,
    @TxResultStatus int = NULL,
    @TxTotalPages int = NULL,
    @ResubmitCount int = NULL,
    @Custom1 varchar(255) = NULL,
    @Custom2 varchar(255) = NULL,
    @Custom3 varchar(255) = NULL,
    @Custom4 varchar(255) = NULL,
    @Custom5 varchar(255) = NULL,
    @Custom6 varchar(255) = NULL,
    @Custom7 varchar(255) = NULL,
    @Custom8 varchar(255) = NULL,
    @Custom9 varchar(255) = NULL,
    @Custom10 varchar(255) = NULL,
    @GetImages bit = NULL,
    @ImageDownloadStatus int = NULL,
    @ImageDownloadStatusInfoStr varchar(255) = NULL,
    @ImagePdfPath varchar(255) = NULL,
    @ImageTiffPath varchar(255) = NULL,
    @ActionsCreatedStatus int = NULL,
    @ActionsCreatedInfoStr varchar(255) = NULL,
    @WfApiFaxSendSubmitInfoStr varchar(255) = NULL,
    @WfApiFaxResultRetrieveInfoStr varchar(255) = NULL,
    @WfApiSyncStateInfoStr varchar(255) = NULL,
    @WfApiFaxSendSubmitTimeMs int = NULL,
    @WfApiFaxResultRetrieveTimeMs int = NULL,
    @WfApiSyncStateTimeMs int = NULL,
    @ImageDownloadAveTimeMs int = NULL,
    @WfApiSyncStateUtc datetime = NULL,
    @ImageDownloadUtc datetime = NULL,
    @ActionsCreatedUtc datetime = NULL,
    @CoverSheetSubject varchar(255) = NULL
AS
BEGIN
    -- The insert is the claim: its row count (1, or 0 when a fax with this TxApiJobId is already recorded) is
    -- the result; the lock hint keeps two nodes from both passing the NOT EXISTS test.
    SET NOCOUNT OFF;
    INSERT INTO [dbo].[FaxInfoOutbound] ( [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header]
        ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName]
        ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany]
        ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax]
        ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId]
        ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc]
        ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult]
        ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId]
        ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4]
        ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus]
        ,[ImageDownloadStatusInfoStr] ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus]
        ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr] ,[WfApiFaxSendSubmitTimeMs]
        ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs] ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs]
        ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc] ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount]
        ,[ApiIdHistory] ,[CoverSheetSubject] )
    SELECT @FaxId ,@TermNumber ,@OrigNumber ,@OrigCsid ,@TermCsid ,@Header ,@JobName ,@BillingCode ,@FeedbackEmail
        ,@CallBackUrl ,@WfProductId ,@WfUserId ,@FromName ,@ToName ,@UseCoversheet ,@UseWFDefaultCoversheet
        ,@WfCoversheetId ,@CoversheetTo ,@CoversheetToCompany ,@CoversheetToFax ,@CoversheetToPhone ,@CoversheetFrom
        ,@CoversheetFromCompany ,@CoversheetFromFax ,@CoversheetFromPhone ,@CoversheetMessage
        ,@CoversheetMergeFirstFile ,@AttachmentPaths ,@SourceId ,@Source ,@SourceType ,@MfpName ,@MfpIp
        ,@WfApiFaxSendSubmitStatus ,@WfApiFaxSendSubmitUtc ,@WfApiFaxResultRetrieveStatus ,@WfApiFaxResultRetrieveUtc
        ,@CreatedUtc ,@CreationNode ,@GetResult ,@CreateNotificationFile ,@NotificationFileStatus ,@PrintResult
        ,@PrintResultStatus ,@TxApiJobId ,@TxSentUtc ,@TxCompletedUtc ,@TxResultStatus ,@TxTotalPages ,@Custom1
        ,@Custom2 ,@Custom3 ,@Custom4 ,@Custom5 ,@Custom6 ,@Custom7 ,@Custom8 ,@Custom9 ,@Custom10 ,@GetImages
        ,@ImageDownloadStatus ,@ImageDownloadStatusInfoStr ,@ImagePdfPath ,@ImageTiffPath ,@ActionsCreatedStatus
        ,@ActionsCreatedInfoStr ,@WfApiFaxSendSubmitInfoStr ,@WfApiFaxSendSubmitTimeMs ,@WfApiFaxResultRetrieveInfoStr
        ,@WfApiFaxResultRetrieveTimeMs ,@WfApiSyncStateUtc ,@WfApiSyncStateTimeMs ,@WfApiSyncStateInfoStr
        ,@ImageDownloadUtc ,@ImageDownloadAveTimeMs ,@ActionsCreatedUtc ,@ResubmitCount ,@ApiIdHistory
        ,@CoverSheetSubject
    WHERE NOT EXISTS (SELECT * FROM [dbo].[FaxInfoOutbound] WITH (UPDLOCK, HOLDLOCK) WHERE [TxApiJobId] = @TxApiJobId);
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundUpdateByFaxId]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @FaxId uniqueidentifier = NULL,
    @TermNumber varchar(50) = NULL,
    @OrigNumber varchar(50) = NULL,
    @OrigCsid varchar(50) = NULL,
    @TermCsid varchar(50) = NULL,
    @Header varchar(255) = NULL,
    @JobName varchar(50) = NULL,
    @BillingCode varchar(50) = NULL,
    @FeedbackEmail varchar(50) = NULL,
    @CallBackUrl varchar(255) = NULL,
    @WfProductId uniqueidentifier = NULL,
    @WfUserId uniqueidentifier = NULL,
    @FromName varchar(255) = NULL,
    @ToName varchar(255) = NULL,
    @UseCoversheet bit = NULL,
    @UseWFDefaultCoversheet bit = NULL,
    @WfCoversheetId uniqueidentifier = NULL,
    @CoversheetTo varchar(50) = NULL,
    @CoversheetToCompany varchar(50) = NULL,
    @CoversheetToFax varchar(50) = NULL,
    @CoversheetToPhone varchar(50) = NULL,
    @CoversheetFrom varchar(50) = NULL,
    @CoversheetFromCompany varchar(50) = NULL,
    @CoversheetFromFax varchar(50) = NULL,
    @CoversheetFromPhone varchar(50) = NULL,
    @CoversheetMessage varchar(max) = NULL,
    @CoversheetMergeFirstFile bit = NULL,
    @AttachmentPaths xml = NULL,
    @ApiIdHistory xml = NULL,
    @SourceId uniqueidentifier = NULL,
    @Source varchar(255) = NULL,
    @SourceType int = NULL,
    @MfpName varchar(255) = NULL,
    @MfpIp varchar(50) = NULL,
    @WfApiFaxSendSubmitStatus int = NULL,
    @WfApiFaxSendSubmitUtc datetime = NULL,
    @WfApiFaxResultRetrieveStatus int = NULL,
    @WfApiFaxResultRetrieveUtc datetime = NULL,
    @CreatedUtc datetime = NULL,
    @CreationNode varchar(50) = NULL,
    @GetResult bit = NULL,
    @CreateNotificationFile bit = NULL,
    @NotificationFileStatus int = NULL,
    @PrintResult bit = NULL,
    @PrintResultStatus int = NULL,
    @TxApiJobId uniqueidentifier = NULL,
    @TxSentUtc datetime = NULL,
    @TxCompletedUtc datetime = NULL,
    @TxResultStatus int = NULL,
    @TxTotalPages int = NULL,
    @ResubmitCount int = NULL,
    @Custom1 varchar(255) = NULL,
    @Custom2 varchar(255) = NULL,
    @Custom3 varchar(255) = NULL,
    @Custom4 varchar(255) = NULL,
    @Custom5 varchar(255) = NULL,
    @Custom6 varchar(255) = NULL,
    @Custom7 varchar(255) = NULL,
    @Custom8 varchar(255) = NULL,
    @Custom9 varchar(255) = NULL,
    @Custom10 varchar(255) = NULL,
    @GetImages bit = NULL,
    @ImageDownloadStatus int = NULL,
    @ImageDownloadStatusInfoStr varchar(255) = NULL,
    @ImagePdfPath varchar(255) = NULL,
    @ImageTiffPath varchar(255) = NULL,
    @ActionsCreatedStatus int = NULL,
    @ActionsCreatedInfoStr varchar(255) = NULL,
    @WfApiFaxSendSubmitInfoStr varchar(255) = NULL,
    @WfApiFaxResultRetrieveInfoStr varchar(255) = NULL,
    @WfApiSyncStateInfoStr varchar(255) = NULL,
    @WfApiFaxSendSubmitTimeMs int = NULL,
    @WfApiFaxResultRetrieveTimeMs int = NULL,
    @WfApiSyncStateTimeMs int = NULL,
    @ImageDownloadAveTimeMs int = NULL,
    @WfApiSyncStateUtc datetime = NULL,
    @ImageDownloadUtc datetime = NULL,
    @ActionsCreatedUtc datetime = NULL,
    @CoverSheetSubject varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[FaxInfoOutbound] SET [TermNumber] = @TermNumber ,[OrigNumber] = @OrigNumber ,[OrigCsid] = @OrigCsid
        ,[TermCsid] = @TermCsid ,[Header] = @Header ,[JobName] = @JobName ,[BillingCode] = @BillingCode
        ,[FeedbackEmail] = @FeedbackEmail ,[CallBackUrl] = @CallBackUrl ,[WfProductId] = @WfProductId
        ,[WfUserId] = @WfUserId ,[FromName] = @FromName ,[ToName] = @ToName ,[UseCoversheet] = @UseCoversheet
        ,[UseWFDefaultCoversheet] = @UseWFDefaultCoversheet ,[WfCoversheetId] = @WfCoversheetId
        ,[CoversheetTo] = @CoversheetTo ,[CoversheetToCompany] = @CoversheetToCompany
        ,[CoversheetToFax] = @CoversheetToFax ,[CoversheetToPhone] = @CoversheetToPhone
        ,[CoversheetFrom] = @CoversheetFrom ,[CoversheetFromCompany] = @CoversheetFromCompany
        ,[CoversheetFromFax] = @CoversheetFromFax ,[CoversheetFromPhone] = @CoversheetFromPhone
        ,[CoversheetMessage] = @CoversheetMessage ,[CoversheetMergeFirstFile] = @CoversheetMergeFirstFile
        ,[AttachmentPaths] = @AttachmentPaths ,[SourceId] = @SourceId ,[Source] = @Source ,[SourceType] = @SourceType
        ,[MfpName] = @MfpName ,[MfpIp] = @MfpIp ,[WfApiFaxSendSubmitStatus] = @WfApiFaxSendSubmitStatus
        ,[WfApiFaxSendSubmitUtc] = @WfApiFaxSendSubmitUtc
        ,[WfApiFaxResultRetrieveStatus] = @WfApiFaxResultRetrieveStatus
        ,[WfApiFaxResultRetrieveUtc] = @WfApiFaxResultRetrieveUtc ,[CreatedUtc] = @CreatedUtc
        ,[CreationNode] = @CreationNode ,[GetResult] = @GetResult ,[CreateNotificationFile] = @CreateNotificationFile
        ,[NotificationFileStatus] = @NotificationFileStatus ,[PrintResult] = @PrintResult
        ,[PrintResultStatus] = @PrintResultStatus ,[TxApiJobId] = @TxApiJobId ,[TxSentUtc] = @TxSentUtc
        ,[TxCompletedUtc] = @TxCompletedUtc ,[TxResultStatus] = @TxResultStatus ,[TxTotalPages] = @TxTotalPages
        ,[Custom1] = @Custom1 ,[Custom2] = @Custom2 ,[Custom3] = @Custom3 ,[Custom4] = @Custom4 ,[Custom5] = @Custom5
        ,[Custom6] = @Custom6 ,[Custom7] = @Custom7 ,[Custom8] = @Custom8 ,[Custom9] = @Custom9
        ,[Custom10] = @Custom10 ,[GetImages] = @GetImages ,[ImageDownloadStatus] = @ImageDownloadStatus
        ,[ImageDownloadStatusInfoStr] = @ImageDownloadStatusInfoStr ,[ImagePdfPath] = @ImagePdfPath
        ,[ImageTiffPath] = @ImageTiffPath ,[ActionsCreatedStatus] = @ActionsCreatedStatus
        ,[ActionsCreatedInfoStr] = @ActionsCreatedInfoStr ,[WfApiFaxSendSubmitInfoStr] = @WfApiFaxSendSubmitInfoStr
        ,[WfApiFaxSendSubmitTimeMs] = @WfApiFaxSendSubmitTimeMs
        ,[WfApiFaxResultRetrieveInfoStr] = @WfApiFaxResultRetrieveInfoStr
        ,[WfApiFaxResultRetrieveTimeMs] = @WfApiFaxResultRetrieveTimeMs ,[WfApiSyncStateUtc] = @WfApiSyncStateUtc
        ,[WfApiSyncStateTimeMs] = @WfApiSyncStateTimeMs ,[WfApiSyncStateInfoStr] = @WfApiSyncStateInfoStr
        ,[ImageDownloadUtc] = @ImageDownloadUtc ,[ImageDownloadAveTimeMs] = @ImageDownloadAveTimeMs
        ,[ActionsCreatedUtc] = @ActionsCreatedUtc ,[ResubmitCount] = @ResubmitCount ,[ApiIdHistory] = @ApiIdHistory
        ,[CoverSheetSubject] = @CoverSheetSubject
    WHERE [FaxId] = @FaxId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundDeleteByFaxId]
    @FaxId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[FaxInfoOutbound] WHERE [FaxId] = @FaxId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetByFaxId]
    @FaxId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode]
        ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet]
        ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax]
        ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone]
        ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType]
        ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus]
        ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[GetResult] ,[CreationNode] ,[CreateNotificationFile]
        ,[PrintResult] ,[PrintResultStatus] ,[NotificationFileStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc]
        ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7]
        ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr]
        ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr]
        ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs]
        ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc]
        ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject]
    FROM [dbo].[FaxInfoOutbound]
    WHERE [FaxId] = @FaxId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetUnsentFaxes]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode]
        ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet]
        ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax]
        ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone]
        ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType]
        ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus]
        ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile]
        ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc]
        ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7]
        ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr]
        ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr]
        ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs]
        ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc]
        ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject]
    FROM [dbo].[FaxInfoOutbound]
    WHERE [CreationNode] = @nodeName AND [WfApiFaxSendSubmitStatus] = 0;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetByApiId]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode]
        ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet]
        ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax]
        ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone]
        ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType]
        ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus]
        ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[GetResult] ,[CreationNode] ,[CreateNotificationFile]
        ,[PrintResult] ,[PrintResultStatus] ,[NotificationFileStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc]
        ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7]
        ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr]
        ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr]
        ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs]
        ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc]
        ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject]
    FROM [dbo].[FaxInfoOutbound]
    WHERE [TxApiJobId] = @Id;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetFaxesToRetrieveResult]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode]
        ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet]
        ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax]
        ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone]
        ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType]
        ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus]
        ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile]
        ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc]
        ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7]
        ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr]
        ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr]
        ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs]
        ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc]
        ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject]
    FROM [dbo].[FaxInfoOutbound]
    WHERE [WfApiFaxSendSubmitStatus] = 1 AND [GetResult] = 1 AND [WfApiFaxResultRetrieveStatus] = 0
        AND [CreationNode] = @nodeName;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetFaxesForNotification]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr] ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr] ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs] ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc] ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject] FROM [dbo].[FaxInfoOutbound] WHERE [WfApiFaxResultRetrieveStatus] = 1 AND [CreateNotificationFile] = 1 AND [NotificationFileStatus] = 0 AND [CreationNode] = @nodeName;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetFaxesForResultPrint]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    -- As on SQLite, no CreationNode filter: @nodeName is accepted but not used.
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr] ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr] ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs] ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc] ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject] FROM [dbo].[FaxInfoOutbound] WHERE [WfApiFaxResultRetrieveStatus] = 1 AND [PrintResult] = 1 AND [PrintResultStatus] = 0;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetFaxesForActionCreation]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr] ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr] ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs] ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc] ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject] FROM [dbo].[FaxInfoOutbound] WHERE [WfApiFaxSendSubmitStatus] = 1 AND [GetResult] = 1 AND [WfApiFaxResultRetrieveStatus] = 1 AND ([GetImages] = 0 OR [ImageDownloadStatus] = 1) AND [ActionsCreatedStatus] = 0 AND [CreationNode] = @nodeName;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetBySourceId]
    @SourceId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr] ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr] ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs] ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc] ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject] FROM [dbo].[FaxInfoOutbound] WHERE [SourceId] = @SourceId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoOutboundGetTopSyncedByCreatedUtc]
    @CreatedUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (100) [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,[GetResult] ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[GetImages] ,[ImageDownloadStatus] ,[ImageDownloadStatusInfoStr] ,[ImagePdfPath] ,[ImageTiffPath] ,[ActionsCreatedStatus] ,[ActionsCreatedInfoStr] ,[WfApiFaxSendSubmitInfoStr] ,[WfApiFaxSendSubmitTimeMs] ,[WfApiFaxResultRetrieveInfoStr] ,[WfApiFaxResultRetrieveTimeMs] ,[WfApiSyncStateUtc] ,[WfApiSyncStateTimeMs] ,[WfApiSyncStateInfoStr] ,[ImageDownloadUtc] ,[ImageDownloadAveTimeMs] ,[ActionsCreatedUtc] ,[ResubmitCount] ,[ApiIdHistory] ,[CoverSheetSubject] FROM [dbo].[FaxInfoOutbound] WHERE [CreatedUtc] <= @CreatedUtc AND [SourceType] = 5;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundClaim]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @WfApiId uniqueidentifier = NULL,
    @TermNumber varchar(50) = NULL,
    @WfProductId uniqueidentifier = NULL,
    @OrigNumber varchar(50) = NULL,
    @OrigCsid varchar(50) = NULL,
    @TermCsid varchar(50) = NULL,
    @TxTotalPages int = NULL,
    @TxReceivedUtc datetime = NULL,
    @TxResultStatus int = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimUtc datetime = NULL,
    @ImagePathTiff varchar(255) = NULL,
    @ImagePathPdf varchar(255) = NULL,
    @ImageDownloadStatus int = NULL,
    @ImageDownloadInfoStr varchar(255) = NULL,
    @ActionsCreatedStatus int = NULL,
    @Custom1 varchar(255) = NULL,
    @Custom2 varchar(255) = NULL,
    @Custom3 varchar(255) = NULL,
    @Custom4 varchar(255) = NULL,
    @Custom5 varchar(255) = NULL,
    @Custom6 varchar(255) = NULL,
    @Custom7 varchar(255) = NULL,
    @Custom8 varchar(255) = NULL,
    @Custom9 varchar(255) = NULL,
    @Custom10 varchar(255) = NULL
AS
BEGIN
    -- The insert is the claim: its row count (1, or 0 when the fax is already recorded) is the result;
    -- the lock hint keeps two nodes from both passing the NOT EXISTS test.
    SET NOCOUNT OFF;
    INSERT INTO [dbo].[FaxInfoInbound] ([WfApiId] ,[TermNumber] ,[WfProductId] ,[OrigNumber] ,[TermCsid] ,[OrigCsid] ,[TxTotalPages] ,[TxReceivedUtc] ,[TxResultStatus] ,[NodeClaim] ,[NodeClaimUtc] ,[ImagePathTiff] ,[ImagePathPdf] ,[ImageDownloadStatus] ,[ImageDownloadInfoStr] ,[ActionsCreatedStatus] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[TermNumberReversed]) SELECT @WfApiId ,@TermNumber ,@WfProductId ,@OrigNumber ,@TermCsid ,@OrigCsid ,@TxTotalPages ,@TxReceivedUtc ,@TxResultStatus ,@NodeClaim ,@NodeClaimUtc ,@ImagePathTiff ,@ImagePathPdf ,@ImageDownloadStatus ,@ImageDownloadInfoStr ,@ActionsCreatedStatus ,@Custom1 ,@Custom2 ,@Custom3 ,@Custom4 ,@Custom5 ,@Custom6 ,@Custom7 ,@Custom8 ,@Custom9 ,@Custom10 ,REVERSE(@TermNumber) WHERE NOT EXISTS (SELECT * FROM [dbo].[FaxInfoInbound] WITH (UPDLOCK, HOLDLOCK) WHERE [WfApiId] = @WfApiId);
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @WfApiId uniqueidentifier = NULL,
    @TermNumber varchar(50) = NULL,
    @WfProductId uniqueidentifier = NULL,
    @OrigNumber varchar(50) = NULL,
    @OrigCsid varchar(50) = NULL,
    @TermCsid varchar(50) = NULL,
    @TxTotalPages int = NULL,
    @TxReceivedUtc datetime = NULL,
    @TxResultStatus int = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimUtc datetime = NULL,
    @ImagePathTiff varchar(255) = NULL,
    @ImagePathPdf varchar(255) = NULL,
    @ImageDownloadStatus int = NULL,
    @ImageDownloadInfoStr varchar(255) = NULL,
    @ActionsCreatedStatus int = NULL,
    @Custom1 varchar(255) = NULL,
    @Custom2 varchar(255) = NULL,
    @Custom3 varchar(255) = NULL,
    @Custom4 varchar(255) = NULL,
    @Custom5 varchar(255) = NULL,
    @Custom6 varchar(255) = NULL,
    @Custom7 varchar(255) = NULL,
    @Custom8 varchar(255) = NULL,
    @Custom9 varchar(255) = NULL,
    @Custom10 varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[FaxInfoInbound] SET [TermNumber] = @TermNumber ,[WfProductId] = @WfProductId ,[OrigNumber] = @OrigNumber ,[TermCsid] = @TermCsid ,[OrigCsid] = @OrigCsid ,[TxTotalPages] = @TxTotalPages ,[TxReceivedUtc] = @TxReceivedUtc ,[TxResultStatus] = @TxResultStatus ,[NodeClaim] = @NodeClaim ,[NodeClaimUtc] = @NodeClaimUtc ,[ImagePathTiff] = @ImagePathTiff ,[ImagePathPdf] = @ImagePathPdf ,[ImageDownloadStatus] = @ImageDownloadStatus ,[ImageDownloadInfoStr] = @ImageDownloadInfoStr ,[ActionsCreatedStatus] = @ActionsCreatedStatus ,[Custom1] = @Custom1 ,[Custom2] = @Custom2 ,[Custom3] = @Custom3 ,[Custom4] = @Custom4 ,[Custom5] = @Custom5 ,[Custom6] = @Custom6 ,[Custom7] = @Custom7 ,[Custom8] = @Custom8 ,[Custom9] = @Custom9 ,[Custom10] = @Custom10 ,[TermNumberReversed] = REVERSE(@TermNumber) WHERE [WfApiId] = @WfApiId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundDeleteById]
    @WfApiId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[FaxInfoInbound] WHERE [WfApiId] = @WfApiId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundGetById]
    @WfApiId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [WfApiId] ,[TermNumber] ,[WfProductId] ,[OrigNumber] ,[TermCsid] ,[OrigCsid] ,[TxTotalPages] ,[TxReceivedUtc] ,[TxResultStatus] ,[NodeClaim] ,[NodeClaimUtc] ,[ImagePathTiff] ,[ImagePathPdf] ,[ImageDownloadStatus] ,[ImageDownloadInfoStr] ,[ActionsCreatedStatus] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] FROM [dbo].[FaxInfoInbound] WHERE [WfApiId] = @WfApiId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundGetUndownloadedByNode]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [WfApiId] ,[TermNumber] ,[WfProductId] ,[OrigNumber] ,[TermCsid] ,[OrigCsid] ,[TxTotalPages] ,[TxReceivedUtc] ,[TxResultStatus] ,[NodeClaim] ,[NodeClaimUtc] ,[ImagePathTiff] ,[ImagePathPdf] ,[ImageDownloadStatus] ,[ImageDownloadInfoStr] ,[ActionsCreatedStatus] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] FROM [dbo].[FaxInfoInbound] WHERE [NodeClaim] = @nodeName AND [ImageDownloadStatus] = 0;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundGetTopByNodeClaimUtc]
    @NodeClaimUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (100) [WfApiId] ,[TermNumber] ,[WfProductId] ,[OrigNumber] ,[TermCsid] ,[OrigCsid] ,[TxTotalPages] ,[TxReceivedUtc] ,[TxResultStatus] ,[NodeClaim] ,[NodeClaimUtc] ,[ImagePathTiff] ,[ImagePathPdf] ,[ImageDownloadStatus] ,[ImageDownloadInfoStr] ,[ActionsCreatedStatus] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] FROM [dbo].[FaxInfoInbound] WHERE [NodeClaimUtc] <= @NodeClaimUtc;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundGetTopByTxReceivedUtc]
    @TxReceivedUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (100) [WfApiId] ,[TermNumber] ,[WfProductId] ,[OrigNumber] ,[TermCsid] ,[OrigCsid] ,[TxTotalPages] ,[TxReceivedUtc] ,[TxResultStatus] ,[NodeClaim] ,[NodeClaimUtc] ,[ImagePathTiff] ,[ImagePathPdf] ,[ImageDownloadStatus] ,[ImageDownloadInfoStr] ,[ActionsCreatedStatus] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] FROM [dbo].[FaxInfoInbound] WHERE [TxReceivedUtc] <= @TxReceivedUtc;
END
GO

CREATE PROCEDURE [dbo].[FaxInfoInboundGetUncreatedActionsByNode]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [WfApiId] ,[TermNumber] ,[WfProductId] ,[OrigNumber] ,[TermCsid] ,[OrigCsid] ,[TxTotalPages] ,[TxReceivedUtc] ,[TxResultStatus] ,[NodeClaim] ,[NodeClaimUtc] ,[ImagePathTiff] ,[ImagePathPdf] ,[ImageDownloadStatus] ,[ImageDownloadInfoStr] ,[ActionsCreatedStatus] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] FROM [dbo].[FaxInfoInbound] WHERE [ImageDownloadStatus] = 1 AND [ActionsCreatedStatus] = 0 AND [NodeClaim] = @nodeName;
END
GO

CREATE PROCEDURE [dbo].[InboundActionInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @FaxInfoInboundId uniqueidentifier = NULL,
    @InboundActionConfigId uniqueidentifier = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimUtc datetime = NULL,
    @Status int = NULL,
    @ProcessInfoStr varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[InboundAction] ([FaxInfoInboundId] ,[InboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr]) VALUES (@FaxInfoInboundId ,@InboundActionConfigId ,@NodeClaim ,@NodeClaimUtc ,@Status ,@ProcessInfoStr);
END
GO

CREATE PROCEDURE [dbo].[InboundActionUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @FaxInfoInboundId uniqueidentifier = NULL,
    @InboundActionConfigId uniqueidentifier = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimUtc datetime = NULL,
    @Status int = NULL,
    @ProcessInfoStr varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[InboundAction] SET [NodeClaim] = @NodeClaim ,[NodeClaimUtc] = @NodeClaimUtc ,[Status] = @Status ,[ProcessInfoStr] = @ProcessInfoStr WHERE [FaxInfoInboundId] = @FaxInfoInboundId AND [InboundActionConfigId] = @InboundActionConfigId;
END
GO

CREATE PROCEDURE [dbo].[InboundActionDelete]
    @FaxInfoInboundId uniqueidentifier,
    @InboundActionConfigId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[InboundAction] WHERE [FaxInfoInboundId] = @FaxInfoInboundId AND [InboundActionConfigId] = @InboundActionConfigId;
END
GO

CREATE PROCEDURE [dbo].[InboundActionGetIncomplete]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxInfoInboundId] ,[InboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr] FROM [dbo].[InboundAction] WHERE [NodeClaim] = @nodeName AND [Status] = 0;
END
GO

CREATE PROCEDURE [dbo].[InboundActionGetByFaxInfoInboundId]
    @FaxInfoInboundId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxInfoInboundId] ,[InboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr] FROM [dbo].[InboundAction] WHERE [FaxInfoInboundId] = @FaxInfoInboundId;
END
GO

CREATE PROCEDURE [dbo].[InboundActionGet]
    @faxInfoInboundId uniqueidentifier,
    @inboundActionConfigId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxInfoInboundId] ,[InboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr] FROM [dbo].[InboundAction] WHERE [FaxInfoInboundId] = @faxInfoInboundId AND [InboundActionConfigId] = @inboundActionConfigId;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @FaxInfoOutboundId uniqueidentifier = NULL,
    @OutboundActionConfigId uniqueidentifier = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimUtc datetime = NULL,
    @Status int = NULL,
    @ProcessInfoStr varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[OutboundAction] ([FaxInfoOutboundId] ,[OutboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr]) VALUES (@FaxInfoOutboundId ,@OutboundActionConfigId ,@NodeClaim ,@NodeClaimUtc ,@Status ,@ProcessInfoStr);
END
GO

CREATE PROCEDURE [dbo].[OutboundActionGetIncomplete]
    @nodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxInfoOutboundId] ,[OutboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr] FROM [dbo].[OutboundAction] WHERE [NodeClaim] = @nodeName AND [Status] = 0;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionGet]
    @faxInfoOutboundId uniqueidentifier,
    @outboundActionConfigId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxInfoOutboundId] ,[OutboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr] FROM [dbo].[OutboundAction] WHERE [FaxInfoOutboundId] = @faxInfoOutboundId AND [OutboundActionConfigId] = @outboundActionConfigId;
END
GO

CREATE PROCEDURE [dbo].[FaxInfo_Count_GroupByColumn]
    @Direction varchar(max),
    @Node varchar(max),
    @ColumnName varchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Table sysname;
    DECLARE @NodeColumn sysname;
    DECLARE @Type sysname;
    DECLARE @Message nvarchar(2048);
    DECLARE @Value nvarchar(max);
    DECLARE @Sql nvarchar(max);
    -- 'Out': outbound faxes of the node that created them; 'In': inbound faxes of the node that claimed them.
    SET @Table = CASE @Direction WHEN 'Out' THEN N'FaxInfoOutbound' ELSE N'FaxInfoInbound' END;
    SET @NodeColumn = CASE @Direction WHEN 'Out' THEN N'CreationNode' ELSE N'NodeClaim' END;
    -- As on SQLite, only a column the table has is taken.
    SELECT @Type = TYPE_NAME([system_type_id]) FROM [sys].[columns] WHERE [object_id] = OBJECT_ID(N'[dbo].' + QUOTENAME(@Table)) AND [name] = @ColumnName;
    IF @Type IS NULL
    BEGIN
        SET @Message = N'No column ' + ISNULL(CAST(@ColumnName AS nvarchar(1000)), N'NULL') + N' in ' + @Table + N'.';
        THROW 50000, @Message, 1;
    END
    -- Column 0 is read with GetString, so every value comes back as nvarchar (NULL stays NULL), written as
    -- the SQLite reader's text would be: dates yyyy-mm-dd hh:mi:ss, guids lowercase, bits True/False.
    SET @Value = CASE
        WHEN @Type = N'datetime' THEN N'CONVERT(nvarchar(max), ' + QUOTENAME(@ColumnName) + N', 120)'
        WHEN @Type = N'uniqueidentifier' THEN N'LOWER(CAST(' + QUOTENAME(@ColumnName) + N' AS nvarchar(max)))'
        WHEN @Type = N'bit' THEN N'CASE ' + QUOTENAME(@ColumnName) + N' WHEN 1 THEN N''True'' WHEN 0 THEN N''False'' END'
        ELSE N'CAST(' + QUOTENAME(@ColumnName) + N' AS nvarchar(max))'
    END;
    SET @Sql = N'SELECT ' + @Value + N' AS [ColumnValue] ,COUNT(*) AS [Count] FROM [dbo].' + QUOTENAME(@Table)
        + N' WHERE ' + QUOTENAME(@NodeColumn) + N' = @Node GROUP BY ' + @Value + N';';
    EXEC sp_executesql @Sql, N'@Node varchar(max)', @Node = @Node;
END
GO

CREATE PROCEDURE [dbo].[FaxInfo_List_ByColumnValue_IsNull]
    @Direction varchar(max),
    @Node varchar(max),
    @ColumnName varchar(max),
    @Not bit
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Table sysname;
    DECLARE @NodeColumn sysname;
    DECLARE @Message nvarchar(2048);
    DECLARE @Sql nvarchar(max);
    -- 'Out': outbound faxes of the node that created them; 'In': inbound faxes of the node that claimed them.
    SET @Table = CASE @Direction WHEN 'Out' THEN N'FaxInfoOutbound' ELSE N'FaxInfoInbound' END;
    SET @NodeColumn = CASE @Direction WHEN 'Out' THEN N'CreationNode' ELSE N'NodeClaim' END;
    -- As on SQLite, only a column the table has is taken.
    IF NOT EXISTS (SELECT * FROM [sys].[columns] WHERE [object_id] = OBJECT_ID(N'[dbo].' + QUOTENAME(@Table)) AND [name] = @ColumnName)
    BEGIN
        SET @Message = N'No column ' + ISNULL(CAST(@ColumnName AS nvarchar(1000)), N'NULL') + N' in ' + @Table + N'.';
        THROW 50000, @Message, 1;
    END
    SET @Sql = N'SELECT * FROM [dbo].' + QUOTENAME(@Table) + N' WHERE ' + QUOTENAME(@NodeColumn) + N' = @Node AND '
        + QUOTENAME(@ColumnName) + CASE WHEN @Not = 1 THEN N' IS NOT NULL;' ELSE N' IS NULL;' END;
    EXEC sp_executesql @Sql, N'@Node varchar(max)', @Node = @Node;
END
GO

CREATE PROCEDURE [dbo].[FaxInfo_List_ByColumnValue_String]
    @Direction varchar(max),
    @Node varchar(max),
    @ColumnName varchar(max),
    -- A null columnValue reaches no parameter (SqlClient leaves it out): the default makes it NULL, as SQLite binds it.
    @ColumnValue varchar(max) = NULL,
    @Not bit
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Table sysname;
    DECLARE @NodeColumn sysname;
    DECLARE @Type sysname;
    DECLARE @Message nvarchar(2048);
    DECLARE @Column nvarchar(max);
    DECLARE @Sql nvarchar(max);
    -- 'Out': outbound faxes of the node that created them; 'In': inbound faxes of the node that claimed them.
    SET @Table = CASE @Direction WHEN 'Out' THEN N'FaxInfoOutbound' ELSE N'FaxInfoInbound' END;
    SET @NodeColumn = CASE @Direction WHEN 'Out' THEN N'CreationNode' ELSE N'NodeClaim' END;
    -- As on SQLite, only a column the table has is taken.
    SELECT @Type = TYPE_NAME([system_type_id]) FROM [sys].[columns] WHERE [object_id] = OBJECT_ID(N'[dbo].' + QUOTENAME(@Table)) AND [name] = @ColumnName;
    IF @Type IS NULL
    BEGIN
        SET @Message = N'No column ' + ISNULL(CAST(@ColumnName AS nvarchar(1000)), N'NULL') + N' in ' + @Table + N'.';
        THROW 50000, @Message, 1;
    END
    -- As on SQLite, the value is compared as text: every column as nvarchar(max) (xml and ntext can't be compared
    -- otherwise), dates as yyyy-mm-dd hh:mi:ss and guids lowercase as FaxInfo_Count_GroupByColumn writes them, so a
    -- value that isn't a date, guid or number matches nothing instead of failing the conversion.
    SET @Column = CASE
        WHEN @Type = N'datetime' THEN N'CONVERT(nvarchar(max), ' + QUOTENAME(@ColumnName) + N', 120)'
        WHEN @Type = N'uniqueidentifier' THEN N'LOWER(CAST(' + QUOTENAME(@ColumnName) + N' AS nvarchar(max)))'
        ELSE N'CAST(' + QUOTENAME(@ColumnName) + N' AS nvarchar(max))'
    END;
    -- SQLite's IS / IS NOT: NULL matches NULL, and with @Not a NULL column differs from any value.
    SET @Sql = N'SELECT * FROM [dbo].' + QUOTENAME(@Table) + N' WHERE ' + QUOTENAME(@NodeColumn) + N' = @Node AND '
        + CASE WHEN @Not = 1 THEN N'NOT ' ELSE N'' END + N'EXISTS (SELECT ' + @Column + N' INTERSECT SELECT @ColumnValue);';
    EXEC sp_executesql @Sql, N'@Node varchar(max), @ColumnValue varchar(max)', @Node = @Node, @ColumnValue = @ColumnValue;
END
GO

CREATE PROCEDURE [dbo].[InboundActionConfigInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @FaxNumber varchar(50) = NULL,
    @ActionType int = NULL,
    @ActionFileType int = NULL,
    @ActionInfo varchar(255) = NULL,
    @CreateMetaDataFile bit = NULL,
    @MetaDataTemplatePath varchar(255) = NULL,
    @ProcessOnFaxTxError bit = NULL,
    @Enabled bit = NULL,
    @CustomFileNameAppend varchar(255) = NULL,
    @StartUtc datetime = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[InboundActionConfig] ([Id] ,[FaxNumber] ,[ActionType] ,[ActionFileType] ,[ActionInfo] ,[CreateMetaDataFile] ,[MetaDataTemplatePath] ,[ProcessOnFaxTxError] ,[Enabled] ,[CustomFileNameAppend] ,[StartUtc])
    VALUES (@Id ,@FaxNumber ,@ActionType ,@ActionFileType ,@ActionInfo ,@CreateMetaDataFile ,@MetaDataTemplatePath ,@ProcessOnFaxTxError ,@Enabled ,@CustomFileNameAppend ,@StartUtc);
END
GO

CREATE PROCEDURE [dbo].[InboundActionConfigUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @FaxNumber varchar(50) = NULL,
    @ActionType int = NULL,
    @ActionFileType int = NULL,
    @ActionInfo varchar(255) = NULL,
    @CreateMetaDataFile bit = NULL,
    @MetaDataTemplatePath varchar(255) = NULL,
    @ProcessOnFaxTxError bit = NULL,
    @Enabled bit = NULL,
    @CustomFileNameAppend varchar(255) = NULL,
    @StartUtc datetime = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[InboundActionConfig]
    SET [FaxNumber] = @FaxNumber
        ,[ActionType] = @ActionType
        ,[ActionFileType] = @ActionFileType
        ,[ActionInfo] = @ActionInfo
        ,[CreateMetaDataFile] = @CreateMetaDataFile
        ,[MetaDataTemplatePath] = @MetaDataTemplatePath
        ,[ProcessOnFaxTxError] = @ProcessOnFaxTxError
        ,[Enabled] = @Enabled
        ,[CustomFileNameAppend] = @CustomFileNameAppend
        ,[StartUtc] = @StartUtc
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[InboundActionConfigDeleteByID]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[InboundActionConfig] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[InboundActionConfigGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[FaxNumber] ,[ActionType] ,[ActionFileType] ,[ActionInfo] ,[CreateMetaDataFile] ,[MetaDataTemplatePath] ,[ProcessOnFaxTxError] ,[CustomFileNameAppend] ,[Enabled] ,[StartUtc]
    FROM [dbo].[InboundActionConfig]
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[InboundActionConfigGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[FaxNumber] ,[ActionType] ,[ActionFileType] ,[ActionInfo] ,[CreateMetaDataFile] ,[MetaDataTemplatePath] ,[ProcessOnFaxTxError] ,[CustomFileNameAppend] ,[Enabled] ,[StartUtc]
    FROM [dbo].[InboundActionConfig];
END
GO

CREATE PROCEDURE [dbo].[InboundActionConfigGetByTermFaxNumber]
    @FaxNumber varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[FaxNumber] ,[ActionType] ,[ActionFileType] ,[ActionInfo] ,[CreateMetaDataFile] ,[MetaDataTemplatePath] ,[ProcessOnFaxTxError] ,[CustomFileNameAppend] ,[Enabled] ,[StartUtc]
    FROM [dbo].[InboundActionConfig]
    WHERE [FaxNumber] = @FaxNumber;
END
GO

CREATE PROCEDURE [dbo].[InboundActionConfigDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[InboundActionConfig] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionConfigGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Enabled] ,[SourceType] ,[SourceId] ,[ActionType] ,[ActionInfo] ,[UseResultMetaData] ,[ResultMetaDataFileName] ,[ResultMetaDataFileExt] ,[ResultMetaDataFileNameFormat] ,[ResultMetaDataSuccessTemplate] ,[ResultMetaDataFailureTemplate] ,[UseFaxImage] ,[FaxImageFileName] ,[FaxImageFileNameFormat] ,[FaxImageFileType] ,[StartUtc] ,[PrintToSourceMfp] ,[PrintPartialImage] ,[PartialPrintPageCount]
    FROM [dbo].[OutboundActionConfig];
END
GO

CREATE PROCEDURE [dbo].[OutboundActionConfigGetBySource]
    @SourceId uniqueidentifier,
    @SourceType int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Enabled] ,[SourceType] ,[SourceId] ,[ActionType] ,[ActionInfo] ,[UseResultMetaData] ,[ResultMetaDataFileName] ,[ResultMetaDataFileExt] ,[ResultMetaDataFileNameFormat] ,[ResultMetaDataSuccessTemplate] ,[ResultMetaDataFailureTemplate] ,[UseFaxImage] ,[FaxImageFileName] ,[FaxImageFileNameFormat] ,[FaxImageFileType] ,[StartUtc] ,[PrintToSourceMfp] ,[PrintPartialImage] ,[PartialPrintPageCount]
    FROM [dbo].[OutboundActionConfig]
    WHERE [SourceId] = @SourceId
    AND [SourceType] = @SourceType;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionConfigGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Enabled] ,[SourceType] ,[SourceId] ,[ActionType] ,[ActionInfo] ,[UseResultMetaData] ,[ResultMetaDataFileName] ,[ResultMetaDataFileExt] ,[ResultMetaDataFileNameFormat] ,[ResultMetaDataSuccessTemplate] ,[ResultMetaDataFailureTemplate] ,[UseFaxImage] ,[FaxImageFileName] ,[FaxImageFileNameFormat] ,[FaxImageFileType] ,[StartUtc] ,[PrintToSourceMfp] ,[PrintPartialImage] ,[PartialPrintPageCount]
    FROM [dbo].[OutboundActionConfig]
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionConfigInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @SourceId uniqueidentifier = NULL,
    @Enabled bit = NULL,
    @PrintToSourceMfp bit = NULL,
    @UseResultMetaData bit = NULL,
    @UseFaxImage bit = NULL,
    @ActionInfo varchar(max) = NULL,
    @ResultMetaDataFileName varchar(255) = NULL,
    @ResultMetaDataFileExt varchar(10) = NULL,
    @ResultMetaDataSuccessTemplate varchar(255) = NULL,
    @ResultMetaDataFailureTemplate varchar(255) = NULL,
    @FaxImageFileName varchar(255) = NULL,
    @SourceType int = NULL,
    @ActionType int = NULL,
    @ResultMetaDataFileNameFormat int = NULL,
    @FaxImageFileNameFormat int = NULL,
    @FaxImageFileType int = NULL,
    @StartUtc datetime = NULL,
    @PrintPartialImage bit = NULL,
    @PartialPrintPageCount int = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[OutboundActionConfig] ([Id] ,[Enabled] ,[SourceType] ,[SourceId] ,[ActionType] ,[ActionInfo] ,[UseResultMetaData] ,[ResultMetaDataFileName] ,[ResultMetaDataFileExt] ,[ResultMetaDataFileNameFormat] ,[ResultMetaDataSuccessTemplate] ,[ResultMetaDataFailureTemplate] ,[UseFaxImage] ,[FaxImageFileName] ,[FaxImageFileNameFormat] ,[FaxImageFileType] ,[StartUtc] ,[PrintToSourceMfp] ,[PrintPartialImage] ,[PartialPrintPageCount])
    VALUES (@Id ,@Enabled ,@SourceType ,@SourceId ,@ActionType ,@ActionInfo ,@UseResultMetaData ,@ResultMetaDataFileName ,@ResultMetaDataFileExt ,@ResultMetaDataFileNameFormat ,@ResultMetaDataSuccessTemplate ,@ResultMetaDataFailureTemplate ,@UseFaxImage ,@FaxImageFileName ,@FaxImageFileNameFormat ,@FaxImageFileType ,@StartUtc ,@PrintToSourceMfp ,@PrintPartialImage ,@PartialPrintPageCount);
END
GO

CREATE PROCEDURE [dbo].[OutboundActionConfigUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @SourceId uniqueidentifier = NULL,
    @Enabled bit = NULL,
    @PrintToSourceMfp bit = NULL,
    @UseResultMetaData bit = NULL,
    @UseFaxImage bit = NULL,
    @ActionInfo varchar(max) = NULL,
    @ResultMetaDataFileName varchar(255) = NULL,
    @ResultMetaDataFileExt varchar(10) = NULL,
    @ResultMetaDataSuccessTemplate varchar(255) = NULL,
    @ResultMetaDataFailureTemplate varchar(255) = NULL,
    @FaxImageFileName varchar(255) = NULL,
    @SourceType int = NULL,
    @ActionType int = NULL,
    @ResultMetaDataFileNameFormat int = NULL,
    @FaxImageFileNameFormat int = NULL,
    @FaxImageFileType int = NULL,
    @StartUtc datetime = NULL,
    @PrintPartialImage bit = NULL,
    @PartialPrintPageCount int = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[OutboundActionConfig]
    SET [Id] = @Id
        ,[Enabled] = @Enabled
        ,[SourceType] = @SourceType
        ,[SourceId] = @SourceId
        ,[ActionType] = @ActionType
        ,[ActionInfo] = @ActionInfo
        ,[UseResultMetaData] = @UseResultMetaData
        ,[ResultMetaDataFileName] = @ResultMetaDataFileName
        ,[ResultMetaDataFileExt] = @ResultMetaDataFileExt
        ,[ResultMetaDataFileNameFormat] = @ResultMetaDataFileNameFormat
        ,[ResultMetaDataSuccessTemplate] = @ResultMetaDataSuccessTemplate
        ,[ResultMetaDataFailureTemplate] = @ResultMetaDataFailureTemplate
        ,[UseFaxImage] = @UseFaxImage
        ,[FaxImageFileName] = @FaxImageFileName
        ,[FaxImageFileNameFormat] = @FaxImageFileNameFormat
        ,[FaxImageFileType] = @FaxImageFileType
        ,[StartUtc] = @StartUtc
        ,[PrintToSourceMfp] = @PrintToSourceMfp
        ,[PrintPartialImage] = @PrintPartialImage
        ,[PartialPrintPageCount] = @PartialPrintPageCount
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionConfigDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[OutboundActionConfig] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionGetByFaxInfoOutboundId]
    @faxInfoOutboundId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [FaxInfoOutboundId] ,[OutboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr]
    FROM [dbo].[OutboundAction]
    WHERE [FaxInfoOutboundId] = @faxInfoOutboundId;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @FaxInfoOutboundId uniqueidentifier = NULL,
    @OutboundActionConfigId uniqueidentifier = NULL,
    @NodeClaim varchar(50) = NULL,
    @NodeClaimUtc datetime = NULL,
    @Status int = NULL,
    @ProcessInfoStr varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[OutboundAction]
    SET [NodeClaim] = @NodeClaim
        ,[NodeClaimUtc] = @NodeClaimUtc
        ,[Status] = @Status
        ,[ProcessInfoStr] = @ProcessInfoStr
    WHERE [FaxInfoOutboundId] = @FaxInfoOutboundId
    AND [OutboundActionConfigId] = @OutboundActionConfigId;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionDelete]
    @FaxInfoOutboundId uniqueidentifier,
    @OutboundActionConfigId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[OutboundAction]
    WHERE [FaxInfoOutboundId] = @FaxInfoOutboundId
    AND [OutboundActionConfigId] = @OutboundActionConfigId;
END
GO

CREATE PROCEDURE [dbo].[faxConfigOutboundInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Description varchar(255) = NULL,
    @WfUserId uniqueidentifier = NULL,
    @WfProductId uniqueidentifier = NULL,
    @WfCoversheetId uniqueidentifier = NULL,
    @OrigNumber varchar(50) = NULL,
    @OrigCsid varchar(50) = NULL,
    @Header varchar(255) = NULL,
    @JobName varchar(50) = NULL,
    @BillingCode varchar(50) = NULL,
    @FeedbackEmail varchar(50) = NULL,
    @CallBackUrl varchar(255) = NULL,
    @FromName varchar(255) = NULL,
    @CoversheetTo varchar(50) = NULL,
    @CoversheetToCompany varchar(50) = NULL,
    @CoversheetToFax varchar(50) = NULL,
    @CoversheetToPhone varchar(50) = NULL,
    @CoversheetFrom varchar(50) = NULL,
    @CoversheetFromCompany varchar(50) = NULL,
    @CoversheetFromFax varchar(50) = NULL,
    @CoversheetFromPhone varchar(50) = NULL,
    @CoversheetMessage varchar(max) = NULL,
    @CoversheetMergeFirstFile bit = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[FaxConfigOutbound] ([Id] ,[Description] ,[WfUserId] ,[WfProductId] ,[WfCoversheetId] ,[OrigNumber] ,[OrigCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[FromName] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile])
    VALUES (@Id ,@Description ,@WfUserId ,@WfProductId ,@WfCoversheetId ,@OrigNumber ,@OrigCsid ,@Header ,@JobName ,@BillingCode ,@FeedbackEmail ,@CallBackUrl ,@FromName ,@CoversheetTo ,@CoversheetToCompany ,@CoversheetToFax ,@CoversheetToPhone ,@CoversheetFrom ,@CoversheetFromCompany ,@CoversheetFromFax ,@CoversheetFromPhone ,@CoversheetMessage ,@CoversheetMergeFirstFile);
END
GO

CREATE PROCEDURE [dbo].[faxConfigOutboundUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Description varchar(255) = NULL,
    @WfUserId uniqueidentifier = NULL,
    @WfProductId uniqueidentifier = NULL,
    @WfCoversheetId uniqueidentifier = NULL,
    @OrigNumber varchar(50) = NULL,
    @OrigCsid varchar(50) = NULL,
    @Header varchar(255) = NULL,
    @JobName varchar(50) = NULL,
    @BillingCode varchar(50) = NULL,
    @FeedbackEmail varchar(50) = NULL,
    @CallBackUrl varchar(255) = NULL,
    @FromName varchar(255) = NULL,
    @CoversheetTo varchar(50) = NULL,
    @CoversheetToCompany varchar(50) = NULL,
    @CoversheetToFax varchar(50) = NULL,
    @CoversheetToPhone varchar(50) = NULL,
    @CoversheetFrom varchar(50) = NULL,
    @CoversheetFromCompany varchar(50) = NULL,
    @CoversheetFromFax varchar(50) = NULL,
    @CoversheetFromPhone varchar(50) = NULL,
    @CoversheetMessage varchar(max) = NULL,
    @CoversheetMergeFirstFile bit = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[FaxConfigOutbound]
    SET [Id] = @Id
        ,[Description] = @Description
        ,[WfUserId] = @WfUserId
        ,[WfProductId] = @WfProductId
        ,[WfCoversheetId] = @WfCoversheetId
        ,[OrigNumber] = @OrigNumber
        ,[OrigCsid] = @OrigCsid
        ,[Header] = @Header
        ,[JobName] = @JobName
        ,[BillingCode] = @BillingCode
        ,[FeedbackEmail] = @FeedbackEmail
        ,[CallBackUrl] = @CallBackUrl
        ,[FromName] = @FromName
        ,[CoversheetTo] = @CoversheetTo
        ,[CoversheetToCompany] = @CoversheetToCompany
        ,[CoversheetToFax] = @CoversheetToFax
        ,[CoversheetToPhone] = @CoversheetToPhone
        ,[CoversheetFrom] = @CoversheetFrom
        ,[CoversheetFromCompany] = @CoversheetFromCompany
        ,[CoversheetFromFax] = @CoversheetFromFax
        ,[CoversheetFromPhone] = @CoversheetFromPhone
        ,[CoversheetMessage] = @CoversheetMessage
        ,[CoversheetMergeFirstFile] = @CoversheetMergeFirstFile
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[FaxConfigOutboundGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Description] ,[WfUserId] ,[WfProductId] ,[WfCoversheetId] ,[OrigNumber] ,[OrigCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[FromName] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile]
    FROM [dbo].[FaxConfigOutbound]
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[FaxConfigOutboundGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Description] ,[WfUserId] ,[WfProductId] ,[WfCoversheetId] ,[OrigNumber] ,[OrigCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[FromName] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile]
    FROM [dbo].[FaxConfigOutbound];
END
GO

CREATE PROCEDURE [dbo].[FaxConfigOutboundDeleteById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[FaxConfigOutbound] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[faxConfigOutboundMappingInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @MappingValue varchar(255) = NULL,
    @FaxConfigOutboundId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[FaxConfigOutboundMapping] ([MappingValue] ,[FaxConfigOutboundId])
    VALUES (@MappingValue ,@FaxConfigOutboundId);
END
GO

CREATE PROCEDURE [dbo].[faxConfigOutboundMappingUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @MappingValue varchar(255) = NULL,
    @FaxConfigOutboundId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[FaxConfigOutboundMapping]
    SET [MappingValue] = @MappingValue
        ,[FaxConfigOutboundId] = @FaxConfigOutboundId
    WHERE [MappingValue] = @MappingValue;
END
GO

CREATE PROCEDURE [dbo].[FaxConfigOutboundMappingGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [m].[MappingValue] ,[m].[FaxConfigOutboundId] ,[f].[Description]
    FROM [dbo].[FaxConfigOutboundMapping] AS [m]
    LEFT OUTER JOIN [dbo].[FaxConfigOutbound] AS [f] ON [m].[FaxConfigOutboundId] = [f].[Id];
END
GO

CREATE PROCEDURE [dbo].[FaxConfigOutboundMappingGetByMappingValue]
    @MappingValue varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [MappingValue] ,[FaxConfigOutboundId]
    FROM [dbo].[FaxConfigOutboundMapping]
    WHERE [MappingValue] = @MappingValue;
END
GO

CREATE PROCEDURE [dbo].[FaxConfigOutboundMappingDeleteByMappingValue]
    @MappingValue varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[FaxConfigOutboundMapping] WHERE [MappingValue] = @MappingValue;
END
GO

CREATE PROCEDURE [dbo].[DropFolderConfigGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Description] ,[Enabled] ,[ProcessorType] ,[GetResult] ,[CreateNotificationFile] ,[ExecuteString] ,[FilePattern] ,[ClaimSleepMSecs] ,[CoversheetSourceType] ,[CoversheetParamSourceType] ,[ProductSourceType] ,[FaxParamSourceType] ,[WfUserSourceType] ,[ProductConfigMapField] ,[LoginConfigMapField] ,[FaxConfigId] ,[NotificationSuccessTemplatePath] ,[NotificationFailureTemplatePath] ,[PrintResult] ,[PrintResultToSourceMfp] ,[PrintResultTemplate] ,[PrintResultDefaultPrinter] ,[DropFolderFullPath] ,[DropFolderPurgeActive] ,[DropFolderPurgeFileAgeSecs] ,[TempFolderFullPath] ,[TempFolderPurgeActive] ,[TempFolderPurgeFileAgeSecs] ,[SuccessFolderFullPath] ,[SuccessFolderPurgeActive] ,[SuccessFolderPurgeFileAgeSecs] ,[FailFolderFullPath] ,[FailFolderPurgeActive] ,[FailFolderPurgeFileAgeSecs] ,[NotificationFolderFullPath] ,[NotificationFolderPurgeActive] ,[NotificationFolderPurgeFileAgeSecs] ,[CoversheetNewline] ,[UseEmailFromAddrForFeedback] ,[FeedbackEmailSourceType]
    FROM [dbo].[DropFolderConfig];
END
GO

CREATE PROCEDURE [dbo].[DropFolderConfigGetByID]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Description] ,[Enabled] ,[ProcessorType] ,[GetResult] ,[CreateNotificationFile] ,[ExecuteString] ,[FilePattern] ,[ClaimSleepMSecs] ,[CoversheetSourceType] ,[CoversheetParamSourceType] ,[ProductSourceType] ,[FaxParamSourceType] ,[WfUserSourceType] ,[ProductConfigMapField] ,[LoginConfigMapField] ,[FaxConfigId] ,[NotificationSuccessTemplatePath] ,[NotificationFailureTemplatePath] ,[PrintResult] ,[PrintResultToSourceMfp] ,[PrintResultTemplate] ,[PrintResultDefaultPrinter] ,[DropFolderFullPath] ,[DropFolderPurgeActive] ,[DropFolderPurgeFileAgeSecs] ,[TempFolderFullPath] ,[TempFolderPurgeActive] ,[TempFolderPurgeFileAgeSecs] ,[SuccessFolderFullPath] ,[SuccessFolderPurgeActive] ,[SuccessFolderPurgeFileAgeSecs] ,[FailFolderFullPath] ,[FailFolderPurgeActive] ,[FailFolderPurgeFileAgeSecs] ,[NotificationFolderFullPath] ,[NotificationFolderPurgeActive] ,[NotificationFolderPurgeFileAgeSecs] ,[CoversheetNewline] ,[UseEmailFromAddrForFeedback] ,[FeedbackEmailSourceType]
    FROM [dbo].[DropFolderConfig]
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DropFolderConfigInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Description varchar(255) = NULL,
    @Enabled bit = NULL,
    @ProcessorType int = NULL,
    @GetResult bit = NULL,
    @CreateNotificationFile bit = NULL,
    @ExecuteString varchar(255) = NULL,
    @FilePattern varchar(50) = NULL,
    @ClaimSleepMSecs int = NULL,
    @CoversheetSourceType int = NULL,
    @CoversheetParamSourceType int = NULL,
    @ProductSourceType int = NULL,
    @FaxParamSourceType int = NULL,
    @WfUserSourceType int = NULL,
    @ProductConfigMapField int = NULL,
    @LoginConfigMapField int = NULL,
    @FaxConfigId uniqueidentifier = NULL,
    @NotificationSuccessTemplatePath varchar(255) = NULL,
    @NotificationFailureTemplatePath varchar(255) = NULL,
    @PrintResultDefaultPrinter varchar(255) = NULL,
    @PrintResultTemplate varchar(255) = NULL,
    @PrintResult bit = NULL,
    @PrintResultToSourceMfp bit = NULL,
    @DropFolderFullPath varchar(255) = NULL,
    @DropFolderPurgeActive bit = NULL,
    @DropFolderPurgeFileAgeSecs int = NULL,
    @TempFolderFullPath varchar(255) = NULL,
    @TempFolderPurgeActive bit = NULL,
    @TempFolderPurgeFileAgeSecs int = NULL,
    @SuccessFolderFullPath varchar(255) = NULL,
    @SuccessFolderPurgeActive bit = NULL,
    @SuccessFolderPurgeFileAgeSecs int = NULL,
    @FailFolderFullPath varchar(255) = NULL,
    @FailFolderPurgeActive bit = NULL,
    @FailFolderPurgeFileAgeSecs int = NULL,
    @NotificationFolderFullPath varchar(255) = NULL,
    @NotificationFolderPurgeActive bit = NULL,
    @NotificationFolderPurgeFileAgeSecs int = NULL,
    @CoversheetNewline varchar(50) = NULL,
    @FeedbackEmailSourceType int = NULL,
    @UseEmailFromAddrForFeedback bit = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[DropFolderConfig] ([Id] ,[Description] ,[Enabled] ,[ProcessorType] ,[GetResult] ,[CreateNotificationFile] ,[ExecuteString] ,[FilePattern] ,[ClaimSleepMSecs] ,[CoversheetSourceType] ,[CoversheetParamSourceType] ,[ProductSourceType] ,[FaxParamSourceType] ,[WfUserSourceType] ,[ProductConfigMapField] ,[LoginConfigMapField] ,[FaxConfigId] ,[NotificationSuccessTemplatePath] ,[NotificationFailureTemplatePath] ,[PrintResult] ,[PrintResultToSourceMfp] ,[PrintResultTemplate] ,[PrintResultDefaultPrinter] ,[DropFolderFullPath] ,[DropFolderPurgeActive] ,[DropFolderPurgeFileAgeSecs] ,[TempFolderFullPath] ,[TempFolderPurgeActive] ,[TempFolderPurgeFileAgeSecs] ,[SuccessFolderFullPath] ,[SuccessFolderPurgeActive] ,[SuccessFolderPurgeFileAgeSecs] ,[FailFolderFullPath] ,[FailFolderPurgeActive] ,[FailFolderPurgeFileAgeSecs] ,[NotificationFolderFullPath] ,[NotificationFolderPurgeActive] ,[NotificationFolderPurgeFileAgeSecs] ,[CoversheetNewline] ,[UseEmailFromAddrForFeedback] ,[FeedbackEmailSourceType])
    VALUES (@Id ,@Description ,@Enabled ,@ProcessorType ,@GetResult ,@CreateNotificationFile ,@ExecuteString ,@FilePattern ,@ClaimSleepMSecs ,@CoversheetSourceType ,@CoversheetParamSourceType ,@ProductSourceType ,@FaxParamSourceType ,@WfUserSourceType ,@ProductConfigMapField ,@LoginConfigMapField ,@FaxConfigId ,@NotificationSuccessTemplatePath ,@NotificationFailureTemplatePath ,@PrintResult ,@PrintResultToSourceMfp ,@PrintResultTemplate ,@PrintResultDefaultPrinter ,@DropFolderFullPath ,@DropFolderPurgeActive ,@DropFolderPurgeFileAgeSecs ,@TempFolderFullPath ,@TempFolderPurgeActive ,@TempFolderPurgeFileAgeSecs ,@SuccessFolderFullPath ,@SuccessFolderPurgeActive ,@SuccessFolderPurgeFileAgeSecs ,@FailFolderFullPath ,@FailFolderPurgeActive ,@FailFolderPurgeFileAgeSecs ,@NotificationFolderFullPath ,@NotificationFolderPurgeActive ,@NotificationFolderPurgeFileAgeSecs ,@CoversheetNewline ,@UseEmailFromAddrForFeedback ,@FeedbackEmailSourceType);
END
GO

CREATE PROCEDURE [dbo].[DropFolderConfigUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Description varchar(255) = NULL,
    @Enabled bit = NULL,
    @ProcessorType int = NULL,
    @GetResult bit = NULL,
    @CreateNotificationFile bit = NULL,
    @ExecuteString varchar(255) = NULL,
    @FilePattern varchar(50) = NULL,
    @ClaimSleepMSecs int = NULL,
    @CoversheetSourceType int = NULL,
    @CoversheetParamSourceType int = NULL,
    @ProductSourceType int = NULL,
    @FaxParamSourceType int = NULL,
    @WfUserSourceType int = NULL,
    @ProductConfigMapField int = NULL,
    @LoginConfigMapField int = NULL,
    @FaxConfigId uniqueidentifier = NULL,
    @NotificationSuccessTemplatePath varchar(255) = NULL,
    @NotificationFailureTemplatePath varchar(255) = NULL,
    @PrintResultDefaultPrinter varchar(255) = NULL,
    @PrintResultTemplate varchar(255) = NULL,
    @PrintResult bit = NULL,
    @PrintResultToSourceMfp bit = NULL,
    @DropFolderFullPath varchar(255) = NULL,
    @DropFolderPurgeActive bit = NULL,
    @DropFolderPurgeFileAgeSecs int = NULL,
    @TempFolderFullPath varchar(255) = NULL,
    @TempFolderPurgeActive bit = NULL,
    @TempFolderPurgeFileAgeSecs int = NULL,
    @SuccessFolderFullPath varchar(255) = NULL,
    @SuccessFolderPurgeActive bit = NULL,
    @SuccessFolderPurgeFileAgeSecs int = NULL,
    @FailFolderFullPath varchar(255) = NULL,
    @FailFolderPurgeActive bit = NULL,
    @FailFolderPurgeFileAgeSecs int = NULL,
    @NotificationFolderFullPath varchar(255) = NULL,
    @NotificationFolderPurgeActive bit = NULL,
    @NotificationFolderPurgeFileAgeSecs int = NULL,
    @CoversheetNewline varchar(50) = NULL,
    @FeedbackEmailSourceType int = NULL,
    @UseEmailFromAddrForFeedback bit = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[DropFolderConfig]
    SET [Id] = @Id
        ,[Description] = @Description
        ,[Enabled] = @Enabled
        ,[ProcessorType] = @ProcessorType
        ,[GetResult] = @GetResult
        ,[CreateNotificationFile] = @CreateNotificationFile
        ,[ExecuteString] = @ExecuteString
        ,[FilePattern] = @FilePattern
        ,[ClaimSleepMSecs] = @ClaimSleepMSecs
        ,[CoversheetSourceType] = @CoversheetSourceType
        ,[CoversheetParamSourceType] = @CoversheetParamSourceType
        ,[ProductSourceType] = @ProductSourceType
        ,[FaxParamSourceType] = @FaxParamSourceType
        ,[WfUserSourceType] = @WfUserSourceType
        ,[ProductConfigMapField] = @ProductConfigMapField
        ,[LoginConfigMapField] = @LoginConfigMapField
        ,[FaxConfigId] = @FaxConfigId
        ,[NotificationSuccessTemplatePath] = @NotificationSuccessTemplatePath
        ,[NotificationFailureTemplatePath] = @NotificationFailureTemplatePath
        ,[PrintResult] = @PrintResult
        ,[PrintResultToSourceMfp] = @PrintResultToSourceMfp
        ,[PrintResultTemplate] = @PrintResultTemplate
        ,[PrintResultDefaultPrinter] = @PrintResultDefaultPrinter
        ,[DropFolderFullPath] = @DropFolderFullPath
        ,[DropFolderPurgeActive] = @DropFolderPurgeActive
        ,[DropFolderPurgeFileAgeSecs] = @DropFolderPurgeFileAgeSecs
        ,[TempFolderFullPath] = @TempFolderFullPath
        ,[TempFolderPurgeActive] = @TempFolderPurgeActive
        ,[TempFolderPurgeFileAgeSecs] = @TempFolderPurgeFileAgeSecs
        ,[SuccessFolderFullPath] = @SuccessFolderFullPath
        ,[SuccessFolderPurgeActive] = @SuccessFolderPurgeActive
        ,[SuccessFolderPurgeFileAgeSecs] = @SuccessFolderPurgeFileAgeSecs
        ,[FailFolderFullPath] = @FailFolderFullPath
        ,[FailFolderPurgeActive] = @FailFolderPurgeActive
        ,[FailFolderPurgeFileAgeSecs] = @FailFolderPurgeFileAgeSecs
        ,[NotificationFolderFullPath] = @NotificationFolderFullPath
        ,[NotificationFolderPurgeActive] = @NotificationFolderPurgeActive
        ,[NotificationFolderPurgeFileAgeSecs] = @NotificationFolderPurgeFileAgeSecs
        ,[CoversheetNewline] = @CoversheetNewline
        ,[UseEmailFromAddrForFeedback] = @UseEmailFromAddrForFeedback
        ,[FeedbackEmailSourceType] = @FeedbackEmailSourceType
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DropFolderConfigDeleteById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[DropFolderConfig] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ParseParameterMappingGetByDropFolderConfigId]
    @DropFolderConfigId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [DropFolderConfigId] ,[PrireniaParameter] ,[ParseParameter] FROM [dbo].[ParseParameterMapping] WHERE [DropFolderConfigId] = @DropFolderConfigId;
END
GO

CREATE PROCEDURE [dbo].[ParseParameterMappingGet]
    @DropFolderConfigId uniqueidentifier,
    @PrireniaParameter varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [DropFolderConfigId] ,[PrireniaParameter] ,[ParseParameter] FROM [dbo].[ParseParameterMapping] WHERE [DropFolderConfigId] = @DropFolderConfigId AND [PrireniaParameter] = @PrireniaParameter;
END
GO

CREATE PROCEDURE [dbo].[ParseParameterMappingInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @DropFolderConfigId uniqueidentifier = NULL,
    @PrireniaParameter varchar(255) = NULL,
    @ParseParameter varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[ParseParameterMapping] ([DropFolderConfigId] ,[PrireniaParameter] ,[ParseParameter])
    VALUES (@DropFolderConfigId ,@PrireniaParameter ,@ParseParameter);
END
GO

CREATE PROCEDURE [dbo].[ParseParameterMappingUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @DropFolderConfigId uniqueidentifier = NULL,
    @PrireniaParameter varchar(255) = NULL,
    @ParseParameter varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[ParseParameterMapping]
    SET [DropFolderConfigId] = @DropFolderConfigId ,[PrireniaParameter] = @PrireniaParameter ,[ParseParameter] = @ParseParameter
    WHERE [DropFolderConfigId] = @DropFolderConfigId AND [PrireniaParameter] = @PrireniaParameter;
END
GO

CREATE PROCEDURE [dbo].[ParseParameterMappingDelete]
    @DropFolderConfigId uniqueidentifier,
    @PrireniaParameter varchar(255),
    @ParseParameter varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    -- @ParseParameter is sent by the shared parameter helper; only the key decides the row.
    DELETE FROM [dbo].[ParseParameterMapping] WHERE [DropFolderConfigId] = @DropFolderConfigId AND [PrireniaParameter] = @PrireniaParameter;
END
GO

CREATE PROCEDURE [dbo].[ProcessGetTopFolder]
    @ProcessType int,
    @NodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (1) [Id] ,[ProcessType] ,[Arguments] ,[IntervalSecs] ,[LastCompletedUtc] ,[NextStartUtc] ,[NodeClaim] ,[Status] ,[StatusInfo]
    FROM [dbo].[Process]
    WHERE [ProcessType] = @ProcessType AND [NodeClaim] = @NodeName AND [Status] = 0;
END
GO

CREATE PROCEDURE [dbo].[ProcessGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[ProcessType] ,[Arguments] ,[IntervalSecs] ,[LastCompletedUtc] ,[NextStartUtc] ,[NodeClaim] ,[Status] ,[StatusInfo]
    FROM [dbo].[Process]
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ProcessGetByType]
    @ProcessType int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[ProcessType] ,[Arguments] ,[IntervalSecs] ,[LastCompletedUtc] ,[NextStartUtc] ,[NodeClaim] ,[Status] ,[StatusInfo]
    FROM [dbo].[Process]
    WHERE [ProcessType] = @ProcessType;
END
GO

CREATE PROCEDURE [dbo].[ProcessGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[ProcessType] ,[Arguments] ,[IntervalSecs] ,[LastCompletedUtc] ,[NextStartUtc] ,[NodeClaim] ,[Status] ,[StatusInfo]
    FROM [dbo].[Process];
END
GO

CREATE PROCEDURE [dbo].[ProcessClaim]
    @ProcessType int,
    @NodeName varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    -- Claims at most one unclaimed, due process of the type. The NOT EXISTS guard tests ProcessType 1
    -- whatever @ProcessType is, as the SQLite data layer does. The outer NodeClaim test keeps a
    -- concurrent claim by another node from being overwritten.
    UPDATE [dbo].[Process]
    SET [NodeClaim] = @NodeName ,[Status] = 0
    WHERE [NodeClaim] IS NULL
        AND [Id] = (SELECT TOP (1) [Id] FROM [dbo].[Process]
                    WHERE [NodeClaim] IS NULL
                        AND ([NextStartUtc] < GETUTCDATE() OR [NextStartUtc] IS NULL)
                        AND [ProcessType] = @ProcessType
                        AND NOT EXISTS (SELECT * FROM [dbo].[Process] WHERE [ProcessType] = 1 AND [NodeClaim] = @NodeName));
END
GO

CREATE PROCEDURE [dbo].[ProcessUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Arguments xml = NULL,
    @ProcessType int = NULL,
    @IntervalSecs int = NULL,
    @NextStartUtc datetime = NULL,
    @LastCompletedUtc datetime = NULL,
    @NodeClaim varchar(50) = NULL,
    @Status int = NULL,
    @StatusInfo varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[Process]
    SET [Id] = @Id ,[ProcessType] = @ProcessType ,[Arguments] = @Arguments ,[IntervalSecs] = @IntervalSecs ,[LastCompletedUtc] = @LastCompletedUtc
        ,[NextStartUtc] = @NextStartUtc ,[NodeClaim] = @NodeClaim ,[Status] = @Status ,[StatusInfo] = @StatusInfo
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ProcessInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Arguments xml = NULL,
    @ProcessType int = NULL,
    @IntervalSecs int = NULL,
    @NextStartUtc datetime = NULL,
    @LastCompletedUtc datetime = NULL,
    @NodeClaim varchar(50) = NULL,
    @Status int = NULL,
    @StatusInfo varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[Process] ([Id] ,[ProcessType] ,[Arguments] ,[IntervalSecs] ,[LastCompletedUtc] ,[NextStartUtc] ,[NodeClaim] ,[Status] ,[StatusInfo])
    VALUES (@Id ,@ProcessType ,@Arguments ,@IntervalSecs ,@LastCompletedUtc ,@NextStartUtc ,@NodeClaim ,@Status ,@StatusInfo);
END
GO

CREATE PROCEDURE [dbo].[ProcessDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[Process] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ConfigXmlGet]
    @ConfigType int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [ConfigType] ,[ConfigXml] FROM [dbo].[ConfigXml] WHERE [ConfigType] = @ConfigType;
END
GO

CREATE PROCEDURE [dbo].[ConfigXmlInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @ConfigXml xml = NULL,
    @ConfigType int = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[ConfigXml] ([ConfigType] ,[ConfigXml]) VALUES (@ConfigType ,@ConfigXml);
END
GO

CREATE PROCEDURE [dbo].[ConfigXmlUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @ConfigXml xml = NULL,
    @ConfigType int = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[ConfigXml] SET [ConfigXml] = @ConfigXml WHERE [ConfigType] = @ConfigType;
END
GO

CREATE PROCEDURE [dbo].[ConfigXmlDelete]
    @ConfigType int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[ConfigXml] WHERE [ConfigType] = @ConfigType;
END
GO

CREATE PROCEDURE [dbo].[LeaseInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Type int = NULL,
    @NodeClaim varchar(255) = NULL,
    @LeaseInfo varchar(255) = NULL,
    @StartUtc datetime = NULL,
    @ExpireUtc datetime = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[Lease] ([Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc])
    VALUES (@Id ,@Type ,@NodeClaim ,@LeaseInfo ,@StartUtc ,@ExpireUtc);
END
GO

CREATE PROCEDURE [dbo].[LeaseUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Type int = NULL,
    @NodeClaim varchar(255) = NULL,
    @LeaseInfo varchar(255) = NULL,
    @StartUtc datetime = NULL,
    @ExpireUtc datetime = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[Lease]
    SET [Id] = @Id ,[Type] = @Type ,[NodeClaim] = @NodeClaim ,[LeaseInfo] = @LeaseInfo ,[StartUtc] = @StartUtc ,[ExpireUtc] = @ExpireUtc
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[LeaseDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[Lease] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[LeaseDeleteAllExpired]
    @ExpireUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    -- A NULL @ExpireUtc matches no row, so nothing is deleted.
    DELETE FROM [dbo].[Lease] WHERE [ExpireUtc] < @ExpireUtc;
END
GO

CREATE PROCEDURE [dbo].[LeaseGetByNode]
    @NodeName varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc] FROM [dbo].[Lease] WHERE [NodeClaim] = @NodeName;
END
GO

CREATE PROCEDURE [dbo].[LeaseGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc] FROM [dbo].[Lease] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[MonitoringResultInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @MonitoringType int = NULL,
    @Description varchar(255) = NULL,
    @MonitoringResultInfo varchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[MonitoringResult] ([Id] ,[MonitoringType] ,[Description] ,[MonitoringResultInfo])
    VALUES (@Id ,@MonitoringType ,@Description ,@MonitoringResultInfo);
END
GO

CREATE PROCEDURE [dbo].[MonitoringResultUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @MonitoringType int = NULL,
    @Description varchar(255) = NULL,
    @MonitoringResultInfo varchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[MonitoringResult]
    SET [Id] = @Id ,[MonitoringType] = @MonitoringType ,[Description] = @Description ,[MonitoringResultInfo] = @MonitoringResultInfo
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[MonitoringResultDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[MonitoringResult] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[MonitoringResultGetByType]
    @MonitoringType int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[MonitoringType] ,[Description] ,[MonitoringResultInfo] FROM [dbo].[MonitoringResult] WHERE [MonitoringType] = @MonitoringType;
END
GO

CREATE PROCEDURE [dbo].[MonitoringResultGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[MonitoringType] ,[Description] ,[MonitoringResultInfo] FROM [dbo].[MonitoringResult];
END
GO

CREATE PROCEDURE [dbo].[MonitoringResultGet]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[MonitoringType] ,[Description] ,[MonitoringResultInfo] FROM [dbo].[MonitoringResult] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ContactCacheInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Title varchar(255) = NULL,
    @FirstName varchar(255) = NULL,
    @LastName varchar(255) = NULL,
    @CompanyName varchar(255) = NULL,
    @Email varchar(255) = NULL,
    @FaxNumber varchar(255) = NULL,
    @MobileNumber varchar(255) = NULL,
    @PhoneNumber varchar(255) = NULL,
    @Type int = NULL,
    @OwnerId uniqueidentifier = NULL,
    @OwnerDisplayName varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[ContactCache] ([Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName])
    VALUES (@Id ,@Title ,@FirstName ,@LastName ,@CompanyName ,@Email ,@FaxNumber ,@MobileNumber ,@PhoneNumber ,@Type ,@OwnerId ,@OwnerDisplayName);
END
GO

CREATE PROCEDURE [dbo].[ContactCacheUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Title varchar(255) = NULL,
    @FirstName varchar(255) = NULL,
    @LastName varchar(255) = NULL,
    @CompanyName varchar(255) = NULL,
    @Email varchar(255) = NULL,
    @FaxNumber varchar(255) = NULL,
    @MobileNumber varchar(255) = NULL,
    @PhoneNumber varchar(255) = NULL,
    @Type int = NULL,
    @OwnerId uniqueidentifier = NULL,
    @OwnerDisplayName varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[ContactCache]
    SET [Title] = @Title
        ,[FirstName] = @FirstName
        ,[LastName] = @LastName
        ,[CompanyName] = @CompanyName
        ,[Email] = @Email
        ,[FaxNumber] = @FaxNumber
        ,[MobileNumber] = @MobileNumber
        ,[PhoneNumber] = @PhoneNumber
        ,[Type] = @Type
        ,[OwnerId] = @OwnerId
        ,[OwnerDisplayName] = @OwnerDisplayName
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ContactCacheDeleteById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[ContactCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ContactGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName]
    FROM [dbo].[ContactCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ContactGetByOwner]
    @OwnerId uniqueidentifier,
    @ContactVisibility int
AS
BEGIN
    SET NOCOUNT ON;
    -- As on SQLite, only the owner decides: @ContactVisibility is accepted but not used.
    SELECT [Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName]
    FROM [dbo].[ContactCache] WHERE [OwnerId] = @OwnerId;
END
GO

CREATE PROCEDURE [dbo].[ContactGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName]
    FROM [dbo].[ContactCache];
END
GO

CREATE PROCEDURE [dbo].[ProductGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Name] ,[InboundNumber] ,[InboundCSID] ,[OutboundANI] ,[OutboundCSID] ,[FaxHeader] ,[DefaultCoverPageId] ,[Detail]
    FROM [dbo].[ProductCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ProductGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Name] ,[InboundNumber] ,[InboundCSID] ,[OutboundANI] ,[OutboundCSID] ,[FaxHeader] ,[DefaultCoverPageId] ,[Detail]
    FROM [dbo].[ProductCache];
END
GO

CREATE PROCEDURE [dbo].[ProductCacheInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Name varchar(255) = NULL,
    @InboundNumber varchar(50) = NULL,
    @InboundCSID varchar(50) = NULL,
    @OutboundANI varchar(50) = NULL,
    @OutboundCSID varchar(50) = NULL,
    @FaxHeader varchar(255) = NULL,
    @DefaultCoverPageId uniqueidentifier = NULL,
    @Detail varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[ProductCache] ([Id] ,[Name] ,[InboundNumber] ,[InboundCSID] ,[OutboundANI] ,[OutboundCSID] ,[FaxHeader] ,[DefaultCoverPageId] ,[Detail])
    VALUES (@Id ,@Name ,@InboundNumber ,@InboundCSID ,@OutboundANI ,@OutboundCSID ,@FaxHeader ,@DefaultCoverPageId ,@Detail);
END
GO

CREATE PROCEDURE [dbo].[ProductCacheUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Name varchar(255) = NULL,
    @InboundNumber varchar(50) = NULL,
    @InboundCSID varchar(50) = NULL,
    @OutboundANI varchar(50) = NULL,
    @OutboundCSID varchar(50) = NULL,
    @FaxHeader varchar(255) = NULL,
    @DefaultCoverPageId uniqueidentifier = NULL,
    @Detail varchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[ProductCache]
    SET [Name] = @Name
        ,[InboundNumber] = @InboundNumber
        ,[InboundCSID] = @InboundCSID
        ,[OutboundANI] = @OutboundANI
        ,[OutboundCSID] = @OutboundCSID
        ,[FaxHeader] = @FaxHeader
        ,[DefaultCoverPageId] = @DefaultCoverPageId
        ,[Detail] = @Detail
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[ProductCacheDeleteById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[ProductCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[LoginInfoGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[PrimaryAccountId] ,[DefaultProductId] ,[NameId] ,[UserName] ,[IdentityName] ,[Acls] ,[EmrUserId] ,[EmrGroupId] ,[DefaultCoverPageId] ,[ContactEmail] ,[ADSyncKey]
    FROM [dbo].[LoginInfoCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[LoginInfoGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[PrimaryAccountId] ,[DefaultProductId] ,[NameId] ,[UserName] ,[IdentityName] ,[Acls] ,[EmrUserId] ,[EmrGroupId] ,[DefaultCoverPageId] ,[ContactEmail] ,[ADSyncKey]
    FROM [dbo].[LoginInfoCache];
END
GO

CREATE PROCEDURE [dbo].[LoginInfoGetByADSyncKey]
    @ADSyncKey varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[PrimaryAccountId] ,[DefaultProductId] ,[NameId] ,[UserName] ,[IdentityName] ,[Acls] ,[EmrUserId] ,[EmrGroupId] ,[DefaultCoverPageId] ,[ContactEmail] ,[ADSyncKey]
    FROM [dbo].[LoginInfoCache] WHERE [ADSyncKey] = @ADSyncKey;
END
GO

CREATE PROCEDURE [dbo].[LoginInfoCacheInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @PrimaryAccountId uniqueidentifier = NULL,
    @DefaultProductId uniqueidentifier = NULL,
    @NameId varchar(255) = NULL,
    @UserName varchar(255) = NULL,
    @IdentityName varchar(255) = NULL,
    @Acls xml = NULL,
    @EmrUserId varchar(255) = NULL,
    @EmrGroupId varchar(255) = NULL,
    @DefaultCoverPageId uniqueidentifier = NULL,
    @ContactEmail varchar(255) = NULL,
    @ADSyncKey varchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[LoginInfoCache] ([Id] ,[PrimaryAccountId] ,[DefaultProductId] ,[NameId] ,[UserName] ,[IdentityName] ,[Acls] ,[EmrUserId] ,[EmrGroupId] ,[DefaultCoverPageId] ,[ContactEmail] ,[ADSyncKey])
    VALUES (@Id ,@PrimaryAccountId ,@DefaultProductId ,@NameId ,@UserName ,@IdentityName ,@Acls ,@EmrUserId ,@EmrGroupId ,@DefaultCoverPageId ,@ContactEmail ,@ADSyncKey);
END
GO

CREATE PROCEDURE [dbo].[LoginInfoCacheUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @PrimaryAccountId uniqueidentifier = NULL,
    @DefaultProductId uniqueidentifier = NULL,
    @NameId varchar(255) = NULL,
    @UserName varchar(255) = NULL,
    @IdentityName varchar(255) = NULL,
    @Acls xml = NULL,
    @EmrUserId varchar(255) = NULL,
    @EmrGroupId varchar(255) = NULL,
    @DefaultCoverPageId uniqueidentifier = NULL,
    @ContactEmail varchar(255) = NULL,
    @ADSyncKey varchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[LoginInfoCache]
    SET [PrimaryAccountId] = @PrimaryAccountId
        ,[DefaultProductId] = @DefaultProductId
        ,[NameId] = @NameId
        ,[UserName] = @UserName
        ,[IdentityName] = @IdentityName
        ,[Acls] = @Acls
        ,[EmrUserId] = @EmrUserId
        ,[EmrGroupId] = @EmrGroupId
        ,[DefaultCoverPageId] = @DefaultCoverPageId
        ,[ContactEmail] = @ContactEmail
        ,[ADSyncKey] = @ADSyncKey
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[LoginInfoCacheDeleteById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[LoginInfoCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[FaxCoverPageGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Name] ,[Desc] ,[RefEntityType] ,[RefEntityId] ,[HtmlContent] FROM [dbo].[FaxCoverPageCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[FaxCoverPageGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Name] ,[Desc] ,[RefEntityType] ,[RefEntityId] ,[HtmlContent] FROM [dbo].[FaxCoverPageCache];
END
GO

CREATE PROCEDURE [dbo].[FaxCoverPageCacheInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Name varchar(255) = NULL,
    @Desc varchar(255) = NULL,
    @RefEntityType int = NULL,
    @RefEntityId uniqueidentifier = NULL,
    @HtmlContent varchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[FaxCoverPageCache] ([Id] ,[Name] ,[Desc] ,[RefEntityType] ,[RefEntityId] ,[HtmlContent])
    VALUES (@Id ,@Name ,@Desc ,@RefEntityType ,@RefEntityId ,@HtmlContent);
END
GO

CREATE PROCEDURE [dbo].[FaxCoverPageCacheUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Name varchar(255) = NULL,
    @Desc varchar(255) = NULL,
    @RefEntityType int = NULL,
    @RefEntityId uniqueidentifier = NULL,
    @HtmlContent varchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[FaxCoverPageCache]
    SET [Name] = @Name
        ,[Desc] = @Desc
        ,[RefEntityType] = @RefEntityType
        ,[RefEntityId] = @RefEntityId
        ,[HtmlContent] = @HtmlContent
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[FaxCoverPageCacheDeleteById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[FaxCoverPageCache] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DeviceGetAll]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Name] ,[Ip] ,[FaxConfigId] ,[PrintEnabled] FROM [dbo].[Device];
END
GO

CREATE PROCEDURE [dbo].[DeviceGet]
    @Name varchar(255),
    @Ip varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    -- Either match returns the device; a NULL argument matches nothing (no wildcard).
    SELECT [Id] ,[Name] ,[Ip] ,[FaxConfigId] ,[PrintEnabled] FROM [dbo].[Device] WHERE [Name] = @Name OR [Ip] = @Ip;
END
GO

CREATE PROCEDURE [dbo].[DeviceGetById]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[Name] ,[Ip] ,[FaxConfigId] ,[PrintEnabled] FROM [dbo].[Device] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DeviceDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[Device] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DeviceUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Name varchar(255) = NULL,
    @Ip varchar(255) = NULL,
    @FaxConfigId uniqueidentifier = NULL,
    @PrintEnabled bit = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[Device]
    SET [Name] = @Name
        ,[Ip] = @Ip
        ,[FaxConfigId] = @FaxConfigId
        ,[PrintEnabled] = @PrintEnabled
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[DeviceInsert]
    @Id uniqueidentifier,
    @Name varchar(255),
    @Ip varchar(255),
    @FaxConfigId uniqueidentifier,
    @PrintEnabled bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[Device] ([Id] ,[Name] ,[Ip] ,[FaxConfigId] ,[PrintEnabled])
    VALUES (@Id ,@Name ,@Ip ,@FaxConfigId ,@PrintEnabled);
END
GO

CREATE PROCEDURE [dbo].[AlertInsert]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @CreatedUtc datetime = NULL,
    @NodeName varchar(255) = NULL,
    @Controller varchar(50) = NULL,
    @Message varchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[Alert] ([Id] ,[CreatedUtc] ,[NodeName] ,[Controller] ,[Message])
    VALUES (@Id ,@CreatedUtc ,@NodeName ,@Controller ,@Message);
END
GO

CREATE PROCEDURE [dbo].[AlertUpdate]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @CreatedUtc datetime = NULL,
    @NodeName varchar(255) = NULL,
    @Controller varchar(50) = NULL,
    @Message varchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[Alert]
    SET [CreatedUtc] = @CreatedUtc
        ,[NodeName] = @NodeName
        ,[Controller] = @Controller
        ,[Message] = @Message
    WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[AlertDelete]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[Alert] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[AlertGet]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id] ,[CreatedUtc] ,[NodeName] ,[Controller] ,[Message] FROM [dbo].[Alert] WHERE [Id] = @Id;
END
GO

CREATE PROCEDURE [dbo].[LeaseClaim]
    -- A helper can set a parameter's value to a null string (e.g. ParseInfoStr in DalSql.cs's DropFileInfo helper): SqlClient then sends no parameter at all, and the default makes it NULL, as SQLite binds it.
    @Id uniqueidentifier = NULL,
    @Type int = NULL,
    @NodeClaim varchar(255) = NULL,
    @LeaseInfo varchar(255) = NULL,
    @StartUtc datetime = NULL,
    @ExpireUtc datetime = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[Lease] WHERE [ExpireUtc] < GETUTCDATE();
    -- Only the claim's row count (1 = claimed, 0 = held by another lease) reaches the caller.
    -- UPDLOCK, HOLDLOCK keep the existence check and the insert atomic between nodes.
    SET NOCOUNT OFF;
    INSERT INTO [dbo].[Lease] ([Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc])
    SELECT @Id ,@Type ,@NodeClaim ,@LeaseInfo ,@StartUtc ,@ExpireUtc
    WHERE NOT EXISTS (SELECT * FROM [dbo].[Lease] WITH (UPDLOCK, HOLDLOCK) WHERE [LeaseInfo] = @LeaseInfo AND [Type] = @Type);
END
GO

CREATE PROCEDURE [dbo].[MetricGetFaxInfoInboundVolumeByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) AS [Count], SUM([TxTotalPages]) AS [Pages] FROM [dbo].[FaxInfoInbound] WHERE [TxReceivedUtc] > @StartUtc AND [TxReceivedUtc] < @EndUtc;
END
GO

CREATE PROCEDURE [dbo].[MetricGetFaxInfoOutboundVolumeByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) AS [Count], SUM([TxTotalPages]) AS [Pages] FROM [dbo].[FaxInfoOutbound] WHERE [CreatedUtc] > @StartUtc AND [CreatedUtc] < @EndUtc AND [WfApiFaxResultRetrieveStatus] = 1;
END
GO

CREATE PROCEDURE [dbo].[MetricGetDropFileInfoVolumeByTypeByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [ParseFileType], [ParseProcessStatus] AS [Status], COUNT(*) AS [Count] FROM [dbo].[DropFileInfo] WHERE [NodeClaimedUtc] > @StartUtc AND [NodeClaimedUtc] < @EndUtc GROUP BY [ParseFileType], [ParseProcessStatus] ORDER BY [ParseFileType], [ParseProcessStatus];
END
GO

CREATE PROCEDURE [dbo].[MetricGetOutboundFaxVolumeBySubmitStatusByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [WfApiFaxSendSubmitStatus], COUNT(*) AS [Count] FROM [dbo].[FaxInfoOutbound] WHERE [CreatedUtc] > @StartUtc AND [CreatedUtc] < @EndUtc GROUP BY [WfApiFaxSendSubmitStatus] ORDER BY [WfApiFaxSendSubmitStatus];
END
GO

CREATE PROCEDURE [dbo].[MetricGetOutboundFaxVolumeByReceiveStatusByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [WfApiFaxResultRetrieveStatus], COUNT(*) AS [Count] FROM [dbo].[FaxInfoOutbound] WHERE [CreatedUtc] > @StartUtc AND [CreatedUtc] < @EndUtc AND [WfApiFaxSendSubmitStatus] = 1 GROUP BY [WfApiFaxResultRetrieveStatus] ORDER BY [WfApiFaxResultRetrieveStatus];
END
GO

CREATE PROCEDURE [dbo].[MetricGetOutboundFaxVolumeByNotificationStatusByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [NotificationFileStatus], COUNT(*) AS [Count] FROM [dbo].[FaxInfoOutbound] WHERE [CreatedUtc] > @StartUtc AND [CreatedUtc] < @EndUtc AND [WfApiFaxResultRetrieveStatus] = 1 AND [CreateNotificationFile] = 1 GROUP BY [NotificationFileStatus] ORDER BY [NotificationFileStatus];
END
GO

CREATE PROCEDURE [dbo].[MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    -- float division, as SQLite's real 100.00, so Percent reads as SQLite gives it (37.5, 33.3333333333333).
    SELECT [TxResultStatus], COUNT(*) AS [Count], CAST(100.00 * COUNT(*) AS float) / (SELECT COUNT(*) FROM [dbo].[FaxInfoOutbound] WHERE [CreatedUtc] > @StartUtc AND [CreatedUtc] < @EndUtc AND [WfApiFaxResultRetrieveStatus] = 1) AS [Percent] FROM [dbo].[FaxInfoOutbound] WHERE [CreatedUtc] > @StartUtc AND [CreatedUtc] < @EndUtc AND [WfApiFaxResultRetrieveStatus] = 1 GROUP BY [TxResultStatus] ORDER BY [TxResultStatus];
END
GO

CREATE PROCEDURE [dbo].[MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [ImageDownloadStatus], COUNT(*) AS [Count] FROM [dbo].[FaxInfoInbound] WHERE [TxReceivedUtc] > @StartUtc AND [TxReceivedUtc] < @EndUtc GROUP BY [ImageDownloadStatus] ORDER BY [ImageDownloadStatus];
END
GO

CREATE PROCEDURE [dbo].[MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [ActionsCreatedStatus], COUNT(*) AS [Count] FROM [dbo].[FaxInfoInbound] WHERE [TxReceivedUtc] > @StartUtc AND [TxReceivedUtc] < @EndUtc AND [ImageDownloadStatus] = 1 GROUP BY [ActionsCreatedStatus] ORDER BY [ActionsCreatedStatus];
END
GO

CREATE PROCEDURE [dbo].[MetricGetActionStatusByTypeByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [iac].[ActionType] AS [ActionType], [ia].[Status] AS [Status], COUNT(*) AS [Count] FROM [dbo].[InboundAction] [ia] LEFT OUTER JOIN [dbo].[InboundActionConfig] [iac] ON [ia].[InboundActionConfigId] = [iac].[Id] WHERE [ia].[NodeClaimUtc] > @StartUtc AND [ia].[NodeClaimUtc] < @EndUtc GROUP BY [iac].[ActionType], [ia].[Status] ORDER BY [iac].[ActionType], [ia].[Status];
END
GO

CREATE PROCEDURE [dbo].[MetricGetDropFileInfoByTypeByDateRange]
    @StartUtc datetime,
    @EndUtc datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [ParseFileType], [ParseProcessStatus] AS [Status], COUNT(*) AS [Count] FROM [dbo].[DropFileInfo] WHERE [NodeClaimedUtc] > @StartUtc AND [NodeClaimedUtc] < @EndUtc GROUP BY [ParseFileType], [ParseProcessStatus] ORDER BY [ParseFileType], [ParseProcessStatus];
END
GO

CREATE PROCEDURE [dbo].[OutboundActionsUpgradeDropFolderConfig]
AS
BEGIN
    SET NOCOUNT ON;
    -- A new Id per drop folder (NEWID() per row), as the SQLite twin makes one per row.
    INSERT INTO [dbo].[OutboundActionConfig] ([Id], [Enabled], [SourceType], [SourceId], [ActionType], [ActionInfo], [UseResultMetaData], [ResultMetaDataFileName], [ResultMetaDataFileExt], [ResultMetaDataFileNameFormat], [ResultMetaDataSuccessTemplate], [ResultMetaDataFailureTemplate], [UseFaxImage], [FaxImageFileName], [FaxImageFileNameFormat], [FaxImageFileType], [StartUtc], [PrintToSourceMfp])
    SELECT NEWID(), 1, 1, [Id], 0, [NotificationFolderFullPath], 1, NULL, N'nt1', 1, [NotificationSuccessTemplatePath], [NotificationFailureTemplatePath], 0, NULL, 0, 0, NULL, 0 FROM [dbo].[DropFolderConfig] WHERE [CreateNotificationFile] = 1;
    UPDATE [dbo].[DropFolderConfig] SET [CreateNotificationFile] = 0;
    INSERT INTO [dbo].[OutboundActionConfig] ([Id], [Enabled], [SourceType], [SourceId], [ActionType], [ActionInfo], [UseResultMetaData], [ResultMetaDataFileName], [ResultMetaDataFileExt], [ResultMetaDataFileNameFormat], [ResultMetaDataSuccessTemplate], [ResultMetaDataFailureTemplate], [UseFaxImage], [FaxImageFileName], [FaxImageFileNameFormat], [FaxImageFileType], [StartUtc], [PrintToSourceMfp])
    SELECT NEWID(), 1, 1, [Id], 1, [PrintResultDefaultPrinter], 1, NULL, NULL, 1, [PrintResultTemplate], [PrintResultTemplate], 0, NULL, 0, 0, NULL, [PrintResultToSourceMfp] FROM [dbo].[DropFolderConfig] WHERE [PrintResult] = 1;
    UPDATE [dbo].[DropFolderConfig] SET [PrintResult] = 0;
END
GO

CREATE PROCEDURE [dbo].[OutboundActionsUpgradeOutboundSyncConfig]
AS
BEGIN
    SET NOCOUNT ON;
    -- The settings come from the XmlSerializer text of OutboundSyncConfig (ConfigType 8 = OutboundSync);
    -- the caller clears both flags itself after this procedure returns.
    DECLARE @Config xml;
    SELECT @Config = [ConfigXml] FROM [dbo].[ConfigXml] WHERE [ConfigType] = 8;
    IF @Config.value('(/OutboundSyncConfig/CreateNotificationFile)[1]', 'nvarchar(10)') IN (N'true', N'1')
        INSERT INTO [dbo].[OutboundActionConfig] ([Id], [Enabled], [SourceType], [SourceId], [ActionType], [ActionInfo], [UseResultMetaData], [ResultMetaDataFileName], [ResultMetaDataFileExt], [ResultMetaDataFileNameFormat], [ResultMetaDataSuccessTemplate], [ResultMetaDataFailureTemplate], [UseFaxImage], [FaxImageFileName], [FaxImageFileNameFormat], [FaxImageFileType], [StartUtc], [PrintToSourceMfp])
        VALUES (NEWID(), 1, 2, '00000000-0000-0000-0000-000000000000', 0, @Config.value('(/OutboundSyncConfig/NotificationPath/FullPath)[1]', 'nvarchar(255)'), 1, NULL, N'nt1', 1, @Config.value('(/OutboundSyncConfig/NotificationSuccessTemplatePath)[1]', 'nvarchar(255)'), @Config.value('(/OutboundSyncConfig/NotificationFailureTemplatePath)[1]', 'nvarchar(255)'), 0, NULL, 0, 0, NULL, 0);
    IF @Config.value('(/OutboundSyncConfig/PrintResult)[1]', 'nvarchar(10)') IN (N'true', N'1')
        INSERT INTO [dbo].[OutboundActionConfig] ([Id], [Enabled], [SourceType], [SourceId], [ActionType], [ActionInfo], [UseResultMetaData], [ResultMetaDataFileName], [ResultMetaDataFileExt], [ResultMetaDataFileNameFormat], [ResultMetaDataSuccessTemplate], [ResultMetaDataFailureTemplate], [UseFaxImage], [FaxImageFileName], [FaxImageFileNameFormat], [FaxImageFileType], [StartUtc], [PrintToSourceMfp])
        VALUES (NEWID(), 1, 2, '00000000-0000-0000-0000-000000000000', 1, @Config.value('(/OutboundSyncConfig/PrintResultDefaultPrinter)[1]', 'nvarchar(255)'), 1, NULL, NULL, 1, @Config.value('(/OutboundSyncConfig/PrintResultTemplate)[1]', 'nvarchar(255)'), @Config.value('(/OutboundSyncConfig/PrintResultTemplate)[1]', 'nvarchar(255)'), 0, NULL, 0, 0, NULL, 0);
END
GO
