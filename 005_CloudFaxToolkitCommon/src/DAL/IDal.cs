/*
 * Declares the data-access contract for stored records: leases, dropped files, inbound and
 * outbound fax records and their actions, configuration records, cached contact, product, login
 * and cover-page lists, processes, devices, alerts, logins, monitoring results, archive copies and
 * reporting queries. Most work-queue lookups take a node name and return a list. Each main record
 * type also has a Claim method. Configuration groups expose one record per type, since their Get
 * and Delete take no key. Record groups are keyed by Guid or, in a few cases, by a string value.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// Implementing this interface means supplying every member below, including the archive,
    /// parser, process and reporting groups, not only the record-type regions.
    /// </summary>
    public interface IDal
    {
        /// <summary>
        /// Tells whether the database is responding to IO
        /// </summary>
        /// <returns>True if the database is running and responding to IO, otherwise false</returns>
        bool IsUp();

        /// <summary>
        /// Gets the name of the database where the class is storing data
        /// </summary>
        /// <returns>A string of the database name</returns>
        string GetDbName();

        #region Lease
        /// <summary>
        /// Claim takes the whole lease and returns an int rather than a record, while Insert and
        /// Update return nothing; the meaning of that number is set by the implementation.
        /// </summary>
        int LeaseClaim(Lease lease);
        void LeaseInsert(Lease lease);
        void LeaseUpdate(Lease lease);
        void LeaseDelete(Guid id);
        /// <summary>
        /// The cutoff is nullable, so callers may pass null; how a null cutoff is handled is left
        /// to the implementation.
        /// </summary>
        void LeaseDeleteAllExpired(DateTime? expireUtc);
        /// <summary>
        /// Returns a list for one node name; a single lease is fetched by its Guid through
        /// LeaseGetById.
        /// </summary>
        List<Lease> LeaseGetByNode(string nodeName);
        Lease LeaseGetById(Guid id);
        #endregion

        #region DropFileInfo
        /// <summary>
        /// Insert, Update and Claim all take the full DropFileInfo object, and Claim returns an int
        /// in the same way as LeaseClaim.
        /// </summary>
        void DropFileInfoInsert(DropFileInfo dropFileInfo);
        void DropFileInfoUpdate(DropFileInfo dropFileInfo);
        int DropFileInfoClaim(DropFileInfo dropFileInfo);
        /// <summary>
        /// Takes no argument, so nothing narrows the delete by key, node or status, unlike
        /// DropFileInfoDeleteById.
        /// </summary>
        void DropFileInfoDeleteAll();
        void DropFileInfoDeleteById(Guid id);
        DropFileInfo DropFileInfoGetById(Guid id);
        /// <summary>
        /// Looks up by original file name and returns a single record rather than a list.
        /// </summary>
        DropFileInfo DropFileInfoGetIncompleteByOrigFileName(string filename);
        List<DropFileInfo> DropFileInfoGetFilesToParse(string nodeName);
        /// <summary>
        /// Takes only a claim time, with no node name, unlike the per-node queues;
        /// FaxInfoOutboundGetTopSyncedByCreatedUtc and the inbound GetTop methods have the same
        /// shape.
        /// </summary>
        List<DropFileInfo> DropFileInfoGetTopByNodeClaimUtc(DateTime nodeClaimUtc);
        /// <summary>
        /// Narrows the same per-node query as DropFileInfoGetFilesToParse by also requiring a
        /// source id.
        /// </summary>
        List<DropFileInfo> DropFileInfoGetFilesToParseBySource(string nodeName, Guid sourceId);
        #endregion

        #region FaxInfoOutbound

        /// <summary>
        /// Each per-node outbound query below takes only a node name and returns a list; they
        /// differ by the stage their names select: unsent, result retrieval, notification, result
        /// print, action creation and undownloaded.
        /// </summary>
        void FaxInfoOutboundInsert(FaxInfoOutbound faxInfoOutbound);

        /// <summary>
        /// Follows the shared Claim pattern: the whole record goes in and an int comes out.
        /// </summary>
        int FaxInfoOutboundClaim(FaxInfoOutbound faxInfo);

        void FaxInfoOutboundUpdate(FaxInfoOutbound faxInfoOutbound);
        /// <summary>
        /// Deletes by the same fax id that FaxInfoOutboundGetById takes.
        /// </summary>
        void FaxInfoOutboundDeleteByFaxId(Guid faxId);

        FaxInfoOutbound FaxInfoOutboundGetById(Guid faxId);

        List<FaxInfoOutbound> FaxInfoOutboundGetUnsentFaxes(string nodeName);

        List<FaxInfoOutbound> FaxInfoOutboundGetFaxesToRetrieveResult(string nodeName);

        List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForNotification(string nodeName);

        List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForResultPrint(string nodeName);

        /// <summary>
        /// Returns a list rather than one record for an API id.
        /// </summary>
        List<FaxInfoOutbound> FaxInfoOutboundGetByApiId(Guid id);
        List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForActionCreation(String nodeName);
        List<FaxInfoOutbound> FaxInfoOutboundGetUndownloadedByNode(string nodeName);

        /// <summary>
        /// Selects outbound records by source id alone, without a node name.
        /// </summary>
        List<FaxInfoOutbound> FaxInfoOutboundGetBySourceId(Guid sourceId);
        List<FaxInfoOutbound> FaxInfoOutboundGetTopSyncedByCreatedUtc(DateTime createdUtc);

        #endregion

        #region OutboundConfig
        /// <summary>
        /// Get and Delete take no key, so this group addresses a single stored OutboundConfig; the
        /// other config regions with keyless Get and Delete follow the same pattern.
        /// </summary>
        OutboundConfig OutboundConfigGet();
        void OutboundConfigInsert(OutboundConfig outboundConfig);
        void OutboundConfigUpdate(OutboundConfig outboundConfig);
        void OutboundConfigDelete();
        #endregion

        #region InboundActionConfig

        /// <summary>
        /// Unlike the single-record configs, inbound action configs are keyed by Guid and can be
        /// listed; they can be deleted either by id or by passing the whole record.
        /// </summary>
        void InboundActionConfigInsert(InboundActionConfig inboundActionConfig);

        void InboundActionConfigUpdate(InboundActionConfig inboundActionConfig);
        void InboundActionConfigDeleteByID(Guid id);

        InboundActionConfig InboundActionConfigGetById(Guid id);

        List<InboundActionConfig> InboundActionConfigGetAll();

        /// <summary>
        /// Filters by a fax number string and returns a list, so one number can map to several
        /// configs.
        /// </summary>
        List<InboundActionConfig> InboundActionConfigGetByTermFaxNumber(string faxNumber);

        void InboundActionConfigDelete(InboundActionConfig inboundActionConfig);

        #endregion

        #region FaxInfoInbound

        /// <summary>
        /// Follows the shared Claim pattern: the whole record goes in and an int comes out.
        /// </summary>
        int FaxInfoInboundClaim(FaxInfoInbound faxInfoInbound);

        void FaxInfoInboundUpdate(FaxInfoInbound faxInfoInbound);
        void FaxInfoInboundDeleteById(Guid wfApiId);

        FaxInfoInbound FaxInfoInboundGetById(Guid Id);

        List<FaxInfoInbound> FaxInfoInboundGetUndownloadedByNode(string nodeName);

        List<FaxInfoInbound> FaxInfoInboundGetUncreatedActionsByNode(string nodeName);

        /// <summary>
        /// Selects by node claim time alone; the next method selects by received time instead.
        /// </summary>
        List<FaxInfoInbound> FaxInfoInboundGetTopByNodeClaimUtc(DateTime nodeClaimUtc);
        List<FaxInfoInbound> FaxInfoInboundGetTopByTxReceivedUtc(DateTime txReceivedUtc);
        #endregion

        #region InboundAction

        /// <summary>
        /// Inbound actions are read by their parent inbound fax id or, singly, by that fax id
        /// together with an action config id.
        /// </summary>
        void InboundActionInsert(InboundAction action);

        void InboundActionUpdate(InboundAction action);
        void InboundActionDelete(InboundAction inboundAction);

        List<InboundAction> InboundActionGetIncomplete(string nodeName);

        List<InboundAction> InboundActionGetByFaxInfoInboundId(Guid faxInfoInboundId);
        /// <summary>
        /// The pair of inbound fax id and inbound action config id picks out one action.
        /// </summary>
        InboundAction InboundActionGet(Guid faxInfoInboundId, Guid inboundActionConfigId);

        #endregion

        #region InboundEmailMessageConfig
        InboundEmailMessageConfig InboundEmailMessageConfigGet();

        void InboundEmailMessageConfigInsert(InboundEmailMessageConfig config);

        void InboundEmailMessageConfigUpdate(InboundEmailMessageConfig config);

        void InboundEmailMessageConfigDelete();

        #endregion

        #region SmtpClientConfig
        SmtpClientConfig SmtpClientConfigGet();
        void SmtpClientConfigInsert(SmtpClientConfig config);
        void SmtpClientConfigUpdate(SmtpClientConfig config);
        void SmtpClientConfigDelete();
        #endregion

        #region PrintDriverConfig
        PrintDriverConfig PrintDriverConfigGet();
        void PrintDriverConfigInsert(PrintDriverConfig config);
        void PrintDriverConfigUpdate(PrintDriverConfig config);
        void PrintDriverConfigDelete();
        #endregion

        #region OutboundSyncConfig
        OutboundSyncConfig OutboundSyncConfigGet();

        void OutboundSyncConfigInsert(OutboundSyncConfig config);

        void OutboundSyncConfigUpdate(OutboundSyncConfig config);

        void OutboundSyncConfigDelete();

        #endregion

        #region FaxConfigOutbound
        /// <summary>
        /// Outbound fax configs are keyed by Guid, while their mappings below are keyed by a
        /// mapping value string.
        /// </summary>
        void FaxConfigOutboundInsert(FaxConfigOutbound faxConfigOutbound);

        void FaxConfigOutboundUpdate(FaxConfigOutbound faxConfigOutbound);

        FaxConfigOutbound FaxConfigOutboundGetById(Guid id);

        List<FaxConfigOutbound> FaxConfigOutboundGetAll();

        void FaxConfigOutboundDeleteById(Guid id);

        void FaxConfigOutboundMappingInsert(FaxConfigOutboundMapping faxConfigOutboundMapping);

        void FaxConfigOutboundMappingUpdate(FaxConfigOutboundMapping faxConfigOutboundMapping);

        List<FaxConfigOutboundMapping> FaxConfigOutboundMappingGetAll();

        /// <summary>
        /// Mappings are fetched and deleted by their mapping value string rather than a Guid, so
        /// that string serves as the lookup key.
        /// </summary>
        FaxConfigOutboundMapping FaxConfigOutboundMappingGetByMappingValue(string mappingValue);

        void FaxConfigOutboundMappingDeleteByMappingValue(string mappingValue);
        #endregion

        #region DropFolderConfig
        /// <summary>
        /// Drop folder configs are keyed by Guid; ParseParameterMapping records refer to them by
        /// DropFolderConfigId.
        /// </summary>
        List<DropFolderConfig> DropFolderConfigGetAll();
        DropFolderConfig DropFolderConfigGetById(Guid id);
        void DropFolderConfigInsert(DropFolderConfig config);
        void DropFolderConfigUpdate(DropFolderConfig config);
        void DropFolderConfigDeleteById(Guid id);
        #endregion

        #region Config
        Config ConfigGet();

        void ConfigInsert(Config config);

        void ConfigUpdate(Config config);

        void ConfigDelete();
        #endregion

        #region AllowedSenderSyncModuleConfig

        AllowedSenderSyncModuleConfig AllowedSenderSyncModuleConfigGet();

        void AllowedSenderSyncModuleConfigInsert(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig);

        void AllowedSenderSyncModuleConfigUpdate(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig);

        void AllowedSenderSyncModuleConfigDelete();

        #endregion

        #region UserSyncModuleConfig

        UserSyncModuleConfig UserSyncModuleConfigGet();

        void UserSyncModuleConfigInsert(UserSyncModuleConfig userSyncModuleConfig);

        void UserSyncModuleConfigUpdate(UserSyncModuleConfig userSyncModuleConfig);

        void UserSyncModuleConfigDelete();

        #endregion

        #region DomainConfig
        DomainConfig DomainConfigGet();
        void DomainConfigInsert(DomainConfig domainConfig);
        void DomainConfigUpdate(DomainConfig domainConfig);
        void DomainConfigDelete();
        #endregion

        #region ArchiverConfig
        ArchiverConfig ArchiverConfigGet();

        void ArchiverConfigInsert(ArchiverConfig archiverConfig);

        void ArchiverConfigUpdate(ArchiverConfig archiverConfig);

        void ArchiverConfigDelete();
        #endregion

        #region WfCacheProvider

        #region Contacts

        /// <summary>
        /// Each cache group takes a whole list in its CacheUpdate method rather than single
        /// records, and reads back by id, as a full list or, for some types, by filter.
        /// </summary>
        void ContactCacheUpdate(List<Contact> contacts);

        Contact ContactGetById(Guid id);

        /// <summary>
        /// Contacts are narrowed by visibility together with an owner id.
        /// </summary>
        List<Contact> ContactGetByOwner(ContactVisibility contactVisibility, Guid ownerId);

        List<Contact> ContactGetAll();

        #endregion /Contacts

        #region Products
        Product ProductGetById(Guid id);

        List<Product> ProductGetAll();

        void ProductCacheUpdate(List<Product> products);

        /// <summary>
        /// The operator is a string that defaults to "=", so ProductGetByFilter(field, "x") is the
        /// same call as ProductGetByFilter(field, "x", "="); the field comes from
        /// WfProductConfigMapField.
        /// </summary>
        List<Product> ProductGetByFilter(WfProductConfigMapField field, string value, string comparisonOperator = "=");
        #endregion /Products

        #region Login Infos
        LoginInfo LoginInfoGetById(Guid id);

        List<LoginInfo> LoginInfoGetAll();

        void LoginInfoCacheUpdate(List<LoginInfo> loginInfos);

        /// <summary>
        /// Unlike the product filter, the login filter has no operator parameter, and its field
        /// comes from WfLoginConfigMapField.
        /// </summary>
        List<LoginInfo> LoginInfoGetByFilter(WfLoginConfigMapField field, string value);

        /// <summary>
        /// The AD sync key lookup returns one login rather than a list.
        /// </summary>
        LoginInfo LoginInfoGetByAdSyncKey(string adSyncKey);
        #endregion /Login Infos

        #region Fax Cover Pages
        FaxCoverPage FaxCoverPageGetById(Guid id);

        List<FaxCoverPage> FaxCoverPageGetAll();

        void FaxCoverPageCacheUpdate(List<FaxCoverPage> faxCoverPages);
        #endregion /Fax Cover Pages

        #endregion /WfCacheProvider

        #region InboundConfig
        InboundConfig InboundConfigGet();
        void InboundConfigInsert(InboundConfig inboundConfig);
        void InboundConfigUpdate(InboundConfig inboundConfig);
        void InboundConfigDelete();
        #endregion

        #region RfConnectConfig
        RfConnectConfig RfConnectConfigGet();

        void RfConnectConfigInsert(RfConnectConfig rfConnectConfig);

        void RfConnectConfigUpdate(RfConnectConfig rfConnectConfig);

        void RfConnectConfigDelete();
        #endregion

        #region Process
        /// <summary>
        /// Returns one process for a type and node name.
        /// </summary>
        Process ProcessGetTopFolder(ProcessType processType, string nodeName);

        List<Process> ProcessGetByType(ProcessType processType);

        List<Process> ProcessGetAll();

        Process ProcessGetById(Guid id);

        /// <summary>
        /// Takes a process type and node name instead of a record and returns nothing, unlike the
        /// record-based Claim methods that return an int.
        /// </summary>
        void ProcessClaim(ProcessType processType, string nodeName);

        void ProcessUpdate(Process process);

        void ProcessInsert(Process process);

        void ProcessDelete(Guid id);

        #endregion /Process

        #region Device
        List<Device> DeviceGetAll();
        /// <summary>
        /// Matches on a name and an IP string together and returns a list.
        /// </summary>
        List<Device> DeviceGet(string name, string ip);
        Device DeviceGetById(Guid id);
        void DeviceDelete(Guid id);
        void DeviceUpdate(Device device);
        void DeviceInsert(Device device);
        #endregion /Device

        #region Alert
        void AlertInsert(Alert alert);
        void AlertUpdate(Alert alert);
        void AlertDelete(Alert alert);
        Alert AlertGet(Guid id);
        #endregion /Alert

        #region CftLogin
        void CftLoginInsert(CftLogin cftLogin);
        void CftLoginUpdate(CftLogin cftLogin);
        void CftLoginDelete(CftLogin cftLogin);
        CftLogin CftLoginGetById(Guid id);
        /// <summary>
        /// Logins can be found either by Guid or by SID string.
        /// </summary>
        CftLogin CftLoginGetBySid(string sid);
        List<CftLogin> CftLoginGetAll();
        #endregion /CftLogin

        #region MonitoringResult
        void MonitoringResultInsert(MonitoringResult monitoringResult);
        void MonitoringResultUpdate(MonitoringResult monitoringResult);
        void MonitoringResultDelete(MonitoringResult monitoringResult);
        /// <summary>
        /// Monitoring results can be listed by MonitoringType or read all at once.
        /// </summary>
        List<MonitoringResult> MonitoringResultGetByType(MonitoringType monitoringType);
        List<MonitoringResult> MonitoringResultGetAll();
        MonitoringResult MonitoringResultGet(Guid id);
        #endregion MonitoringResult

        #region CftVersion
        /// <summary>
        /// Only a getter is offered for the version record.
        /// </summary>
        CftVersion CftVersionGet();
        #endregion /CftVersion

        #region OutboundActionConfig

        /// <summary>
        /// Gets all OutboundActionConfigs
        /// </summary>
        /// <returns></returns>
        List<OutboundActionConfig> OutboundActionConfigGetAll();

        /// <summary>
        /// Gets all OutboundActionConfigs by SourceType and SourceId
        /// </summary>
        /// <param name="sourceType">OutboundActionSourceType</param>
        /// <param name="sourceId">Guid</param>
        List<OutboundActionConfig> OutboundActionConfigGetBySource(Guid sourceId, OutboundActionSourceType sourceType);

        /// <summary>
        /// Gets one OutboundActionConfig by OutboundActionConfigId
        /// </summary>
        OutboundActionConfig OutboundActionConfigGetById(Guid id);

        /// <summary>
        /// Inserts one OutboundActionConfig
        /// </summary>
        void OutboundActionConfigInsert(OutboundActionConfig OutboundActionConfig);

        /// <summary>
        /// Updates one OutboundActionConfig
        /// </summary>
        void OutboundActionConfigUpdate(OutboundActionConfig outboundActionConfig);

        /// <summary>
        /// Deletes one OutboundActionConfig
        /// </summary>
        void OutboundActionConfigDelete(OutboundActionConfig outboundActionConfig);
        #endregion /OutboundActionConfig

        #region OutboundAction

        /// <summary>
        /// Inserts a OutboundAction record.
        /// </summary>
        void OutboundActionInsert(OutboundAction outboundAction);

        /// <summary>
        /// Gets an un-completed OutboundAction by node
        /// </summary>
        List<OutboundAction> OutboundActionGetIncomplete(String nodeName);

        /// <summary>
        /// Gets a single OutboundAction
        /// </summary>
        OutboundAction OutboundActionGet(Guid faxInfoOutboundId, Guid outboundActionConfigId);

        /// <summary>
        /// Updates an OutboundAction
        /// </summary>
        void OutboundActionUpdate(OutboundAction outboundAction);

        /// <summary>
        /// Deletes one OutboundAction
        /// </summary>
        void OutboundActionDelete(OutboundAction outboundAction);

        /// <summary>
        /// Gets an OutboundAction by FaxInfoOutboundId
        /// </summary>
        List<OutboundAction> OutboundActionGetByFaxInfoOutboundId(Guid faxInfoOutboundId);

        #endregion /OutboundAction
        #region ParseParameterMapping

        /// <summary>
        /// Gets all ParseParameterMappings by DropFolderConfigId
        /// </summary>
        List<ParseParameterMapping> ParseParameterMappingGetByDropFolderConfigId(Guid id);

        /// <summary>
        /// Gets a single ParseParameterMapping by DropFolderConfigId and prireniaParameter
        /// </summary>
        /// <param name="dropFolderConfigId">Guid</param>
        /// <param name="prireniaParameter">string</param>
        ParseParameterMapping ParseParameterMappingGet(Guid dropFolderConfigId, string prireniaParameter);

        /// <summary>
        /// Inserts one ParseParameterMapping record
        /// </summary>
        void ParseParameterMappingInsert(ParseParameterMapping parseParameterMapping);

        /// <summary>
        /// Updates one ParseParameterMapping record
        /// </summary>
        void ParseParameterMappingUpdate(ParseParameterMapping parseParameterMapping);

        /// <summary>
        /// Deletes one ParseParameterMapping record
        /// </summary>
        void ParseParameterMappingDelete(ParseParameterMapping parseParameterMapping);
        #endregion /ParseParameterMapping

        #region archive insert methods
        /// <summary>
        /// Each archive insert takes the same model type as its live group, so a record read from a
        /// live getter can be passed straight in.
        /// </summary>
        void DropFileInfoArchiveInsert(DropFileInfo dropFileInfo);
        void FaxInfoOutboundArchiveInsert(FaxInfoOutbound faxInfoOutbound);
        void FaxInfoInboundArchiveInsert(FaxInfoInbound faxInfoInbound);
        void OutboundActionArchiveInsert(OutboundAction outboundAction);
        void InboundActionArchiveInsert(InboundAction inboundAction);
        #endregion /archive insert methods

        #region These methods should only used by SELVILOR-CFT Accelerate Archiver service and tools.
        /// <summary>
        /// The archive schema is created separately for the inbound and outbound sides.
        /// </summary>
        void CreateArchiveSchemaInbound();
        void CreateArchiveSchemaOutbound();
        #endregion /These methods should only used by SELVILOR-CFT Archiver service and tools

        #region should only used by SELVILOR-CFT Parser service and tools
        /// <summary>
        /// The grouping column is passed by name as a string, and the result is a string-to-int
        /// dictionary; the outbound Count has the same shape.
        /// </summary>
        Dictionary<string, int> FaxInfoInbound_Count(string nodeName, string groupbyColumnName);
        /// <summary>
        /// Column name and value are plain strings, and the `not` flag has no default, so every
        /// caller must set it; the IsNull variant takes only the column and the flag.
        /// </summary>
        List<FaxInfoInbound> FaxInfoInbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not);
        List<FaxInfoInbound> FaxInfoInbound_List_ByColumnIsNull(string nodeName, string columnName, bool not);
        Dictionary<string, int> FaxInfoOutbound_Count(string nodeName, string groupbyColumnName);
        List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not);
        List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnIsNull(string nodeName, string columnName, bool not);
        #endregion /should only used by SELVILOR-CFT Parser service and tools

        #region Should only be used by SELVILOR-CFT Process and tools
        /// <summary>
        /// Takes only a node name and returns one fax record, unlike the record-based Claim methods
        /// that take a record and return an int.
        /// </summary>
        FaxInfoInbound FaxConnect_FaxInfoInbound_ClaimFax(string nodeName);
        FaxInfoOutbound FaxConnect_FaxInfoOutbound_ClaimFax(string nodeName);
        #endregion /Should only be used by SELVILOR-CFT Process and tools

        #region Reporting

        /// <summary>
        /// Each reporting query takes a start and end time pair; any extra filters on the following
        /// methods are optional, with nullable ones defaulting to null.
        /// </summary>
        List<Alert> AlertGetByDateRange(DateTime startUtc, DateTime endUtc);

        List<DropFileInfo> DropFileInfoGetByFilter(DateTime startUtc, DateTime endUtc, int? status = null);

        List<FaxInfoInbound> FaxInfoInboundGetByFilter(DateTime startUtc, DateTime endUtc, string faxNumber = null, int? imageDownloadStatus = null);

        /// <summary>
        /// hideSynced and showFailed have no defaults, so every caller must set both, while
        /// faxNumber and apiSubmitStatus may be omitted.
        /// </summary>
        List<FaxInfoOutbound> FaxInfoOutboundGetByFilter(DateTime startUtc, DateTime endUtc, bool hideSynced, bool showFailed, string faxNumber = null, int? apiSubmitStatus = null);

        List<InboundAction> InboundActionGetByFilter(DateTime startUtc, DateTime endUtc, string faxNumber = null, int? actionStatus = null);

        /// <summary>
        /// sourceType and actionStatus default to null, while sourceId, a Guid, falls back to
        /// default when omitted.
        /// </summary>
        List<OutboundAction> OutboundActionGetByFilter(DateTime startUtc, DateTime endUtc, int? sourceType = null, Guid sourceId = default, int? actionStatus = null);

        #region metrics
        /// <summary>
        /// Volume queries return Report.VolumeMetric rows, and the status breakdowns return
        /// Report.ProcessMetric.
        /// </summary>
        List<Report.VolumeMetric> MetricGetFaxInfoInboundVolumeByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.VolumeMetric> MetricGetFaxInfoOutboundVolumeByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.VolumeMetric> MetricGetDropFileInfoVolumeByTypeByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.ProcessMetric> MetricGetOutboundFaxVolumeBySubmitStatusByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.ProcessMetric> MetricGetOutboundFaxVolumeByReceiveStatusByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.ProcessMetric> MetricGetOutboundFaxVolumeByNotificationStatusByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.ProcessMetric> MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.ProcessMetric> MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.ProcessMetric> MetricGetActionStatusByTypeByDateRange(DateTime startUtc, DateTime endUtc);

        /// <summary>
        /// The transmission-status breakdown alone returns Report.TxStatusMetric rows.
        /// </summary>
        List<Report.TxStatusMetric> MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange(DateTime startUtc, DateTime endUtc);

        List<Report.ProcessMetric> MetricGetDropFileInfoByTypeByDateRange(DateTime startUtc, DateTime endUtc);
        #endregion

        #endregion
    }
}
