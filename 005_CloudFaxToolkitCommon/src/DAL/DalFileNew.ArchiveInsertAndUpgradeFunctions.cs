/*
 * Copies fax and action records into archive tables, and moves older notification and print
 * settings into action configuration rows. Each archive insert opens its own SQLite connection,
 * builds an INSERT ... SELECT guarded by WHERE NOT EXISTS on the record's key, binds values
 * through a parameter helper and executes once, so archiving the same record twice leaves one row.
 * upgradeOutboundActions first converts drop-folder flags with set-based SQL, then converts the
 * single outbound sync configuration in code. It clears each flag after its rows are written, so a
 * later run finds nothing left to migrate.
 */
using System;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.ServiceProcess;
using FaxConfigOutboundMapping = CloudFaxToolkit.Common.DAL.FaxConfigOutboundMapping;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	public partial class DalFileNew : IDal
	{
		/// <summary>
		/// Archives an outbound fax keyed by FaxId; if a row with that FaxId already exists, the
		/// SELECT yields no row and nothing is inserted, with no error.
		/// </summary>
		public void FaxInfoOutboundArchiveInsert(FaxInfoOutbound faxInfoOutbound)
		{
			// The using block closes and disposes the connection even when the command throws.
			using (SQLiteConnection c = new SQLiteConnection(connectionString))
			{
				c.Open();

				// Only the table name is concatenated and every value goes through a named
				// parameter. The column list and the SELECT list pair up by position, so adding a
				// column means adding an entry to both lists.
				SQLiteCommand q = new SQLiteCommand("INSERT INTO " + FaxInfoOutboundArchiveTableName
				+ " ([FaxId] "
				+ " ,[TermNumber] "
				+ " ,[OrigNumber] "
				+ " ,[OrigCsid] "
				+ " ,[TermCsid] "
				+ " ,[Header] "
				+ " ,[JobName] "
				+ " ,[BillingCode] "
				+ " ,[FeedbackEmail] "
				+ " ,[CallBackUrl] "
				+ " ,[WfProductId] "
				+ " ,[WfUserId] "
				+ " ,[FromName] "
				+ " ,[ToName] "
				+ " ,[UseCoversheet] "
				+ " ,[UseWFDefaultCoversheet] "
				+ " ,[WfCoversheetId] "
				+ " ,[CoversheetTo] "
				+ " ,[CoversheetToCompany] "
				+ " ,[CoversheetToFax] "
				+ " ,[CoversheetToPhone] "
				+ " ,[CoversheetFrom] "
				+ " ,[CoversheetFromCompany] "
				+ " ,[CoversheetFromFax] "
				+ " ,[CoversheetFromPhone] "
				+ " ,[CoversheetMessage] "
				+ " ,[CoversheetMergeFirstFile] "
				+ " ,[AttachmentPaths] "
				+ " ,[SourceId] "
				+ " ,[Source] "
				+ " ,[SourceType] "
				+ " ,MfpName "
				+ " ,[MfpIp] "
				+ " ,[WfApiFaxSendSubmitStatus]  "
				+ " ,[WfApiFaxSendSubmitUtc] "
				+ " ,[WfApiFaxResultRetrieveStatus] "
				+ " ,[WfApiFaxResultRetrieveUtc]  "
				+ " ,[CreatedUtc] "
				+ " ,[CreationNode] "
				+ " ,GetResult "
				+ " ,[CreateNotificationFile] "
				+ " ,[NotificationFileStatus] "
				+ " ,PrintResult "
				+ " ,PrintResultStatus  "
				+ " ,[TxApiJobId] "
				+ " ,[TxSentUtc] "
				+ " ,[TxCompletedUtc] "
				+ " ,[TxResultStatus] "
				+ " ,[TxTotalPages] "
				+ " ,[Custom1] "
				+ " ,[Custom2] "
				+ " ,[Custom3] "
				+ " ,[Custom4] "
				+ " ,[Custom5] "
				+ " ,[Custom6] "
				+ " ,[Custom7] "
				+ " ,[Custom8] "
				+ " ,[Custom9] "
				+ " ,[Custom10] "
				+ " ,GetImages "
				+ " ,ImageDownloadStatus "
				+ " ,ImageDownloadStatusInfoStr "
				+ " ,ImagePdfPath "
				+ " ,ImageTiffPath "
				+ " ,ActionsCreatedStatus "
				+ " ,ActionsCreatedInfoStr "
				+ " ,WfApiFaxSendSubmitInfoStr "
				+ " ,WfApiFaxSendSubmitTimeMs "
				+ " ,WfApiFaxResultRetrieveInfoStr "
				+ " ,WfApiFaxResultRetrieveTimeMs "
				+ "  ,WfApiSyncStateUtc "
				+ " ,WfApiSyncStateTimeMs "
				+ "  ,WfApiSyncStateInfoStr "
				+ "  ,ImageDownloadUtc "
				+ "  ,ImageDownloadAveTimeMs "
				+ "  ,ActionsCreatedUtc "
				+ "  ,ResubmitCount "
				+ "  ,ApiIdHistory "
				+ " ) SELECT @FaxId "
				+ " ,@TermNumber "
				+ " ,@OrigNumber "
				+ " ,@OrigCsid "
				+ " ,@TermCsid "
				+ " ,@Header "
				+ " ,@JobName "
				+ " ,@BillingCode "
				+ " ,@FeedbackEmail "
				+ " ,@CallBackUrl "
				+ " ,@WfProductId "
				+ " ,@WfUserId "
				+ " ,@FromName "
				+ " ,@ToName "
				+ " ,@UseCoversheet "
				+ " ,@UseWFDefaultCoversheet "
				+ " ,@WfCoversheetId "
				+ " ,@CoversheetTo "
				+ " ,@CoversheetToCompany "
				+ " ,@CoversheetToFax "
				+ " ,@CoversheetToPhone "
				+ " ,@CoversheetFrom "
				+ " ,@CoversheetFromCompany "
				+ " ,@CoversheetFromFax "
				+ " ,@CoversheetFromPhone "
				+ " ,@CoversheetMessage "
				+ " ,@CoversheetMergeFirstFile "
				+ " ,@AttachmentPaths "
				+ " ,@SourceId "
				+ " ,@Source "
				+ " ,@SourceType "
				+ " ,@MfpName "
				+ " ,@MfpIp "
				+ " ,@WfApiFaxSendSubmitStatus "
				+ " ,@WfApiFaxSendSubmitUtc "
				+ " ,@WfApiFaxResultRetrieveStatus "
				+ " ,@WFApiFaxResultRetrieveUtc "
				+ " ,@CreatedUtc "
				+ " ,@CreationNode "
				+ " ,@GetResult "
				+ " ,@CreateNotificationFile "
				+ " ,@NotificationFileStatus "
				+ " ,@PrintResult "
				+ " ,@PrintResultStatus "
				+ " ,@TxApiJobId "
				+ " ,@TxSentUtc "
				+ " ,@TxCompletedUtc "
				+ " ,@TxResultStatus "
				+ " ,@TxTotalPages "
				+ " ,@Custom1 "
				+ " ,@Custom2 "
				+ " ,@Custom3 "
				+ " ,@Custom4 "
				+ " ,@Custom5 "
				+ " ,@Custom6 "
				+ " ,@Custom7 "
				+ " ,@Custom8 "
				+ " ,@Custom9 "
				+ " ,@Custom10 "
				+ " ,@GetImages "
				+ " ,@ImageDownloadStatus "
				+ " ,@ImageDownloadStatusInfoStr "
				+ " ,@ImagePdfPath "
				+ " ,@ImageTiffPath "
				+ " ,@ActionsCreatedStatus "
				+ " ,@ActionsCreatedInfoStr "
				+ " ,@WfApiFaxSendSubmitInfoStr "
				+ " ,@WfApiFaxSendSubmitTimeMs "
				+ " ,@WfApiFaxResultRetrieveInfoStr "
				+ " ,@WfApiFaxResultRetrieveTimeMs "
				+ "  ,@WfApiSyncStateUtc "
				+ " ,@WfApiSyncStateTimeMs "
				+ "  ,@WfApiSyncStateInfoStr "
				+ "  ,@ImageDownloadUtc "
				+ "  ,@ImageDownloadAveTimeMs "
				+ "  ,@ActionsCreatedUtc "
				+ "  ,@ResubmitCount "
				+ "  ,@ApiIdHistory "
				+ "   WHERE NOT EXISTS (SELECT * FROM "
				+ FaxInfoOutboundArchiveTableName + " WHERE FaxId = @FaxId) ", c);

				// Fills the @ parameters from faxInfoOutbound before the statement runs.
				getFaxInfoOutboundAllSqlParameters(faxInfoOutbound, q);

				// The affected-row count is discarded, so callers cannot tell an insert from a
				// skipped duplicate.
				q.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Archives an inbound fax keyed by WfApiId rather than a local id; a repeated WfApiId
		/// inserts nothing.
		/// </summary>
		public void FaxInfoInboundArchiveInsert(FaxInfoInbound faxInfoInbound)
		{
			using (SQLiteConnection c = new SQLiteConnection(connectionString))
			{
				// The 26 columns and 26 values in this one literal are matched by position.
				c.Open(); SQLiteCommand q = new SQLiteCommand("INSERT INTO  " + FaxInfoInboundArchiveTableName + " (WfApiId ,TermNumber ,WfProductId ,OrigNumber ,TermCsid ,OrigCsid ,TxTotalPages ,TxReceivedUtc ,TxResultStatus ,NodeClaim ,NodeClaimUtc ,ImagePathTiff ,ImagePathPdf ,ImageDownloadStatus ,ImageDownloadInfoStr ,ActionsCreatedStatus ,Custom1 ,Custom2 ,Custom3 ,Custom4 ,Custom5 ,Custom6 ,Custom7 ,Custom8 ,Custom9 ,Custom10 ) SELECT @WfApiId ,@TermNumber ,@WfProductId ,@OrigNumber ,@TermCsid ,@OrigCsid ,@TxTotalPages ,@TxReceivedUtc ,@TxResultStatus ,@NodeClaim ,@NodeClaimUtc ,@ImagePathTiff ,@ImagePathPdf ,@ImageDownloadStatus ,@ImageDownloadInfoStr ,@ActionsCreatedStatus ,@Custom1 ,@Custom2 ,@Custom3 ,@Custom4 ,@Custom5 ,@Custom6 ,@Custom7 ,@Custom8 ,@Custom9 ,@Custom10  WHERE NOT EXISTS(SELECT * FROM " + FaxInfoInboundArchiveTableName + " WHERE WfApiId = @WfApiId)   ", c);

				getFaxInfoInboundAllSqlParameters(faxInfoInbound, q);

				q.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Archives one outbound action; the uniqueness key is the pair of fax id and action config
		/// id, so one fax can have one archived row per configured action.
		/// </summary>
		public void OutboundActionArchiveInsert(OutboundAction outboundAction)
		{
			using (SQLiteConnection c = new SQLiteConnection(connectionString))
			{
				c.Open();

				// For example, fax A with configs X and Y archives two rows; archiving A with X
				// again adds none.
				SQLiteCommand q = new SQLiteCommand("INSERT INTO  " + OutboundActionArchiveTableName
												  + " (FaxInfoOutboundId "
												  + " ,OutboundActionConfigId "
												  + " ,NodeClaim "
												  + " ,NodeClaimUtc "
												  + " ,Status "
												  + " ,ProcessInfoStr "
												  + " ) SELECT @FaxInfoOutboundId "
												  + " ,@OutboundActionConfigId "
												  + " ,@NodeClaim "
												  + " ,@NodeClaimUtc "
												  + " ,@Status "
												  + " ,@ProcessInfoStr"
												  + " WHERE NOT EXISTS(SELECT * FROM " + OutboundActionArchiveTableName  + " WHERE FaxInfoOutboundId = @FaxInfoOutboundId AND OutboundActionConfigId = @OutboundActionConfigId) ", c);

				getOutboundActionAllSqlParameters(outboundAction, q);

				q.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Follows the same pattern as the outbound action archive, keyed on FaxInfoInboundId plus
		/// InboundActionConfigId.
		/// </summary>
		public void InboundActionArchiveInsert(InboundAction inboundAction)
		{
			using (SQLiteConnection c = new SQLiteConnection(connectionString))
			{
				c.Open();

				SQLiteCommand q = new SQLiteCommand("INSERT INTO  " + InboundActionArchiveTableName
												  + " (FaxInfoInboundId "
												  + " ,InboundActionConfigId "
												  + " ,NodeClaim "
												  + " ,NodeClaimUtc "
												  + " ,Status "
												  + " ,ProcessInfoStr "
												  + " ) SELECT @FaxInfoInboundId "
												  + " ,@InboundActionConfigId "
												  + " ,@NodeClaim "
												  + " ,@NodeClaimUtc "
												  + " ,@Status "
												  + " ,@ProcessInfoStr"
												  + " WHERE NOT EXISTS(SELECT * FROM " + InboundActionArchiveTableName + " WHERE FaxInfoInboundId = @FaxInfoInboundId AND InboundActionConfigId = @InboundActionConfigId) ", c);

				getInboundActionAllSqlParameters(inboundAction, q);

				q.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Moves notification-file and print-result settings out of DropFolderConfig and the
		/// outbound sync configuration into OutboundActionConfig rows, one row per enabled setting.
		/// Each flag is cleared right after its rows are inserted, so calling this again adds no
		/// duplicates.
		/// </summary>
		private void upgradeOutboundActions()
		{
			using (SQLiteConnection c = new SQLiteConnection(connectionString))
			{
				c.Open();

				// One command variable is reused for each statement built here, all on the same
				// open connection.
				SQLiteCommand q;

				//first migrate notification file
				q = new SQLiteCommand("INSERT INTO OutboundActionConfig ( "
				 + " [Id] "
				 + " ,[Enabled] "
				 + " ,[SourceType] "
				 + " ,[SourceId] "
				 + " ,[ActionType]"
				 + " ,[ActionInfo] "
				 + " ,[UseResultMetaData] "
				 + " ,[ResultMetaDataFileName] "
				 + " ,[ResultMetaDataFileExt] "
				 + " ,[ResultMetaDataFileNameFormat] "
				 + " ,[ResultMetaDataSuccessTemplate] "
				 + " ,[ResultMetaDataFailureTemplate] "
				 + " ,[UseFaxImage] "
				 + " ,[FaxImageFileName] "
				 + " ,[FaxImageFileNameFormat] "
				 + " ,[FaxImageFileType] "
				 + " ,[StartUtc] "
				 + " ,[PrintToSourceMfp] "
				 + " ) SELECT lower(hex(randomblob(4))) || '-' || lower(hex(randomblob(2))) || '-4' || substr(lower(hex(randomblob(2))),2) || '-' || substr('89ab', 1 + (abs(random()) % 4), 1) || substr(lower(hex(randomblob(2))),2) || '-' || lower(hex(randomblob(6)))"
				 + " ,1"
				 + " ,1"
				 + " , Id"
				 + " ,0"
				 + " , NotificationFolderFullPath"
				 + " ,1"
				 + " ,null"
				 + " ,'nt1'"
				 + " ,1"
				 + " ,NotificationSuccessTemplatePath"
				 + " ,NotificationFailureTemplatePath"
				 + " ,0"
				 + " ,null"
				 + " ,0"
				 + " ,0"
				 + " ,null"
				 + " ,0 FROM DropFolderConfig WHERE CreateNotificationFile = 1 ", c);

				// Adds one notification action per drop folder with CreateNotificationFile = 1:
				// SourceType 1 with SourceId set to the folder Id, ActionType 0, ActionInfo from
				// the notification folder path, extension 'nt1', and the two templates. The Id
				// expression builds a random version 4 style GUID string in SQL as 8 hex digits,
				// then 4, then '4' plus 3, then one of 8, 9, a or b plus 3, then 12.
				q.ExecuteNonQuery();

				// Clears the flag on all folders after the copy; swapping these two statements
				// would leave no rows for the INSERT to select.
				q = new SQLiteCommand("UPDATE DropFolderConfig SET CreateNotificationFile = 0", c);
				q.ExecuteNonQuery();

				//then migrate print result
				q = new SQLiteCommand("INSERT INTO OutboundActionConfig ( "
				 + " [Id] "
				 + " ,[Enabled] "
				 + " ,[SourceType] "
				 + " ,[SourceId] "
				 + " ,[ActionType]"
				 + " ,[ActionInfo] "
				 + " ,[UseResultMetaData] "
				 + " ,[ResultMetaDataFileName] "
				 + " ,[ResultMetaDataFileExt] "
				 + " ,[ResultMetaDataFileNameFormat] "
				 + " ,[ResultMetaDataSuccessTemplate] "
				 + " ,[ResultMetaDataFailureTemplate] "
				 + " ,[UseFaxImage] "
				 + " ,[FaxImageFileName] "
				 + " ,[FaxImageFileNameFormat] "
				 + " ,[FaxImageFileType] "
				 + " ,[StartUtc] "
				 + " ,[PrintToSourceMfp] "
				 + " ) SELECT lower(hex(randomblob(4))) || '-' || lower(hex(randomblob(2))) || '-4' || substr(lower(hex(randomblob(2))),2) || '-' || substr('89ab', 1 + (abs(random()) % 4), 1) || substr(lower(hex(randomblob(2))),2) || '-' || lower(hex(randomblob(6)))"
				 + " ,1"
				 + " ,1"
				 + " , Id"
				 + " ,1"
				 + " ,PrintResultDefaultPrinter"
				 + " ,1"
				 + " ,null"
				 + " ,null"
				 + " ,1"
				 + " ,PrintResultTemplate"
				 + " ,PrintResultTemplate"
				 + " ,0"
				 + " ,null"
				 + " ,0"
				 + " ,0"
				 + " ,null"
				 + " ,PrintResultToSourceMfp FROM DropFolderConfig WHERE PrintResult = 1 ", c);

				// Adds one print action per folder with PrintResult = 1: ActionType 1, ActionInfo
				// from the default printer, the same PrintResultTemplate for success and failure,
				// and PrintToSourceMfp copied from the folder.
				q.ExecuteNonQuery();

				// Runs only after the copy, for the same reason as the notification flag.
				q = new SQLiteCommand("UPDATE DropFolderConfig SET PrintResult = 0", c);
				q.ExecuteNonQuery();

				//migrate outbound sync config notifcation action and print result action
				OutboundSyncConfig oscp = OutboundSyncConfigGet();
				// The sync configuration is one object read in code, so its migration uses VALUES
				// with fresh ids instead of INSERT ... SELECT; a null result skips both branches.
				if (oscp != null && oscp.CreateNotificationFile)
				{
					// Uses SourceType 2 and the empty GUID as SourceId, in place of the folder
					// type and folder Id used above; the new Id is a client-side GUID embedded as
					// a literal.
					q = new SQLiteCommand("INSERT INTO OutboundActionConfig ( "
							+ " [Id] "
							+ " ,[Enabled] "
							+ " ,[SourceType] "
							+ " ,[SourceId] "
							+ " ,[ActionType]"
							+ " ,[ActionInfo] "
							+ " ,[UseResultMetaData] "
							+ " ,[ResultMetaDataFileName] "
							+ " ,[ResultMetaDataFileExt] "
							+ " ,[ResultMetaDataFileNameFormat] "
							+ " ,[ResultMetaDataSuccessTemplate] "
							+ " ,[ResultMetaDataFailureTemplate] "
							+ " ,[UseFaxImage] "
							+ " ,[FaxImageFileName] "
							+ " ,[FaxImageFileNameFormat] "
							+ " ,[FaxImageFileType] "
							+ " ,[StartUtc] "
							+ " ,[PrintToSourceMfp] "
							+ " ) VALUES (  '" + Guid.NewGuid().ToString() + "'"
							+ " ,1"
							+ " ,2"
							+ " ,'" + Guid.Empty.ToString() + "'"
							+ " ,0"
							+ " ,@ActionInfo"
							+ " ,1"
							+ " ,null"
							+ " ,'nt1'"
							+ " ,1"
							+ " ,@NotificationSuccessTemplatePath"
							+ " ,@NotificationFailureTemplatePath"
							+ " ,0"
							+ " ,null"
							+ " ,0"
							+ " ,0"
							+ " ,null"
							+ " ,0 )", c);

					// Null values become DBNull so the column receives SQL NULL.
					q.Parameters.AddWithValue("@ActionInfo", oscp.NotificationPath.FullPath ?? (object)System.DBNull.Value);
					q.Parameters.AddWithValue("@NotificationSuccessTemplatePath", oscp.NotificationSuccessTemplatePath ?? (object)System.DBNull.Value);
					q.Parameters.AddWithValue("@NotificationFailureTemplatePath", oscp.NotificationFailureTemplatePath ?? (object)System.DBNull.Value);

					q.ExecuteNonQuery();

					// Clearing and saving the flag after the insert keeps a second run from adding
					// another notification row.
					oscp.CreateNotificationFile = false;

					OutboundSyncConfigUpdate(oscp);
				}

				// Checked on the same object, so the cleared notification flag is also carried
				// into the update below.
				if (oscp != null && oscp.PrintResult)
				{
					q = new SQLiteCommand("INSERT INTO OutboundActionConfig ( "
						+ " [Id] "
						+ " ,[Enabled] "
						+ " ,[SourceType] "
						+ " ,[SourceId] "
						+ " ,[ActionType]"
						+ " ,[ActionInfo] "
						+ " ,[UseResultMetaData] "
						+ " ,[ResultMetaDataFileName] "
						+ " ,[ResultMetaDataFileExt] "
						+ " ,[ResultMetaDataFileNameFormat] "
						+ " ,[ResultMetaDataSuccessTemplate] "
						+ " ,[ResultMetaDataFailureTemplate] "
						+ " ,[UseFaxImage] "
						+ " ,[FaxImageFileName] "
						+ " ,[FaxImageFileNameFormat] "
						+ " ,[FaxImageFileType] "
						+ " ,[StartUtc] "
						+ " ,[PrintToSourceMfp] "
						+ " ) VALUES(  '" + Guid.NewGuid().ToString() + "'"
						+ " ,1"
						+ " ,2"
						+ " ,'" + Guid.Empty.ToString() + "'"
						+ " ,1"
						+ " ,@ActionInfo"
						+ " ,1"
						+ " ,null"
						+ " ,null"
						+ " ,1"
						+ " ,@PrintResultTemplate"
						+ " ,@PrintResultTemplate"
						+ " ,0"
						+ " ,null"
						+ " ,0"
						+ " ,0"
						+ " ,null"
						+ " ,0 )", c);

					// Both template columns share @PrintResultTemplate, as in the folder
					// migration.
					q.Parameters.AddWithValue("@ActionInfo", oscp.PrintResultDefaultPrinter ?? (object)System.DBNull.Value);
					q.Parameters.AddWithValue("@PrintResultTemplate", oscp.PrintResultTemplate ?? (object)System.DBNull.Value);

					q.ExecuteNonQuery();

					oscp.PrintResult = false;

					// When both flags were set, this saves the object with both now false.
					OutboundSyncConfigUpdate(oscp);
				}
			}
		}
	}
}
