-- CloudFax Toolkit database, SQL Server (DalType SQL): the same tables as 3.12.sqlite, for a new
-- empty database. Setup runs it batch by batch, cutting it at each separator line below.
-- DbVersionGet gives the database version (Build.Revision of the product version) as Version.

CREATE TABLE [dbo].[ConfigXml] ( [ConfigType] int NOT NULL, [ConfigXml] ntext NULL, CONSTRAINT [PK_ConfigXml] PRIMARY KEY ([ConfigType]) )
GO

CREATE TABLE [dbo].[Alert] ( [Id] uniqueidentifier NOT NULL, [CreatedUtc] datetime NULL, [NodeName] nvarchar(50) NULL, [Controller] nvarchar(255) NULL, [Message] ntext NULL, CONSTRAINT [PK_Alert] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[CftLogin] ( [Id] uniqueidentifier NOT NULL, [UserId] nvarchar(255) NULL, [Password] nvarchar(255) NULL, [LastName] nvarchar(255) NULL, [FirstName] nvarchar(255) NULL, [Email] nvarchar(255) NULL, [Upn] nvarchar(255) NULL, [Sid] nvarchar(255) NULL, [CloudNameId] nvarchar(255) NULL, [IsCreatedFromSync] bit NULL, [CreatedUtc] datetime NULL, [CreatedBy] nvarchar(255) NULL, [LastUpdatedUtc] datetime NULL, [LastUpdatedBy] nvarchar(255) NULL, [ADSyncKey] nvarchar(255) NULL, CONSTRAINT [PK_CftLogin] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[Lease] ( [Id] uniqueidentifier NOT NULL, [Type] int NULL, [NodeClaim] nvarchar(50) NULL, [LeaseInfo] nvarchar(255) NULL, [StartUtc] datetime NULL, [ExpireUtc] datetime NULL, CONSTRAINT [PK_Lease] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[Process] ( [Id] uniqueidentifier NOT NULL, [ProcessType] int NULL, [Arguments] ntext NULL, [IntervalSecs] int NULL, [LastCompletedUtc] datetime NULL, [NextStartUtc] datetime NULL, [NodeClaim] nvarchar(50) NULL, [Status] int NULL, [StatusInfo] ntext NULL, CONSTRAINT [PK_Process] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[MonitoringResult] ( [Id] uniqueidentifier NOT NULL, [MonitoringType] int NULL, [Description] nvarchar(255) NULL, [MonitoringResultInfo] ntext NULL, CONSTRAINT [PK_MonitoringResult] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[ProductCache] ( [Id] uniqueidentifier NOT NULL, [Name] nvarchar(255) NULL, [InboundNumber] nvarchar(50) NULL, [InboundCSID] nvarchar(50) NULL, [OutboundANI] nvarchar(50) NULL, [OutboundCSID] nvarchar(50) NULL, [FaxHeader] nvarchar(255) NULL, [DefaultCoverPageId] uniqueidentifier NULL, [Detail] ntext NULL, CONSTRAINT [PK_ProductCache] PRIMARY KEY ([Id]) )
GO

CREATE TABLE [dbo].[LoginInfoCache] ( [Id] uniqueidentifier NOT NULL, [PrimaryAccountId] uniqueidentifier NULL, [DefaultProductId] uniqueidentifier NULL, [NameId] nvarchar(255) NULL, [UserName] nvarchar(255) NULL, [IdentityName] nvarchar(255) NULL, [Acls] ntext NULL, [EmrUserId] nvarchar(255) NULL, [EmrGroupId] nvarchar(255) NULL, [DefaultCoverPageId] uniqueidentifier NULL, [ContactEmail] nvarchar(255) NULL, [ADSyncKey] nvarchar(255) NULL, CONSTRAINT [PK_LoginInfoCache] PRIMARY KEY ([Id]) )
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

CREATE TABLE [dbo].[FaxInfoOutbound] ( [FaxId] uniqueidentifier NOT NULL, [TermNumber] nvarchar(50) NULL, [OrigNumber] nvarchar(50) NULL, [OrigCsid] nvarchar(50) NULL, [TermCsid] nvarchar(50) NULL, [Header] nvarchar(255) NULL, [JobName] nvarchar(255) NULL, [BillingCode] nvarchar(255) NULL, [FeedbackEmail] nvarchar(255) NULL, [CallBackUrl] nvarchar(255) NULL, [WfProductId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL, [WfUserId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL, [FromName] nvarchar(255) NULL, [ToName] nvarchar(255) NULL, [UseCoversheet] bit NULL, [UseWFDefaultCoversheet] bit NULL, [WfCoversheetId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL, [CoversheetTo] nvarchar(255) NULL, [CoversheetToCompany] nvarchar(255) NULL, [CoversheetToFax] nvarchar(50) NULL, [CoversheetToPhone] nvarchar(50) NULL, [CoversheetFrom] nvarchar(255) NULL, [CoversheetFromCompany] nvarchar(255) NULL, [CoversheetFromFax] nvarchar(50) NULL, [CoversheetFromPhone] nvarchar(50) NULL, [CoversheetMessage] ntext NULL, [CoversheetMergeFirstFile] bit NULL, [CoverSheetSubject] nvarchar(255) NULL, [AttachmentPaths] ntext NULL, [SourceId] uniqueidentifier NULL, [Source] nvarchar(255) NULL, [SourceType] int NULL, [MfpName] nvarchar(255) NULL, [MfpIp] nvarchar(50) NULL, [WfApiFaxSendSubmitStatus] int NULL, [WfApiFaxSendSubmitUtc] datetime NULL, [WfApiFaxSendSubmitInfoStr] nvarchar(255) NULL, [WfApiFaxSendSubmitTimeMs] int NULL, [WfApiFaxResultRetrieveStatus] int NULL, [WfApiFaxResultRetrieveUtc] datetime NULL, [WfApiFaxResultRetrieveInfoStr] nvarchar(255) NULL, [WfApiFaxResultRetrieveTimeMs] int NULL, [WfApiSyncStateUtc] datetime NULL, [WfApiSyncStateTimeMs] int NULL, [WfApiSyncStateInfoStr] nvarchar(255) NULL, [CreatedUtc] datetime NULL, [CreationNode] nvarchar(50) NULL, [GetResult] bit NULL, [CreateNotificationFile] bit NULL, [NotificationFileStatus] int NULL, [PrintResult] bit NULL, [PrintResultStatus] int NULL, [TxApiJobId] uniqueidentifier NULL, [TxSentUtc] datetime NULL, [TxCompletedUtc] datetime NULL, [TxResultStatus] int NULL, [TxTotalPages] int NULL, [Custom1] nvarchar(255) NULL, [Custom2] nvarchar(255) NULL, [Custom3] nvarchar(255) NULL, [Custom4] nvarchar(255) NULL, [Custom5] nvarchar(255) NULL, [Custom6] nvarchar(255) NULL, [Custom7] nvarchar(255) NULL, [Custom8] nvarchar(255) NULL, [Custom9] nvarchar(255) NULL, [Custom10] nvarchar(255) NULL, [GetImages] bit NULL, [ImageDownloadStatus] int NULL, [ImageDownloadStatusInfoStr] nvarchar(255) NULL, [ImageDownloadUtc] datetime NULL, [ImageDownloadAveTimeMs] int NULL, [ImagePdfPath] nvarchar(255) NULL, [ImageTiffPath] nvarchar(255) NULL, [ActionsCreatedStatus] int NULL, [ActionsCreatedInfoStr] nvarchar(255) NULL, [ActionsCreatedUtc] datetime NULL, [ResubmitCount] int NULL, [ApiIdHistory] ntext NULL, CONSTRAINT [PK_FaxInfoOutbound] PRIMARY KEY ([FaxId]) )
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
