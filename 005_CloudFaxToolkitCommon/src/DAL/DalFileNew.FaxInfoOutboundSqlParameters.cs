/*
 * Binds every field of one outbound fax record to a SQLite command as named parameters, so the
 * caller's SQL text can refer to them by name. Nullable strings and numbers become DBNull when
 * unset. Nullable timestamps are written as fixed "yyyy-MM-dd HH:mm:ss" text. Id-like fields are
 * converted with ToString. The two list fields are flattened to single strings by the class's
 * stringListSerialize and guidListSerialize helpers. The method only appends to cmd.Parameters and
 * never clears them, so the caller should pass a command that does not already hold these names.
 */
using log4net;
using System;
using System.Data.SQLite;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        /// <summary>
        /// Both arguments are dereferenced without checks, so a null record or command throws
        /// before any parameter is added. The parameter names here must match the placeholders in
        /// whatever INSERT or UPDATE text the caller has set on cmd.
        /// </summary>
        private void getFaxInfoOutboundAllSqlParameters(FaxInfoOutbound faxInfoOutbound, SQLiteCommand cmd)
        {
            // OUTBOUND
            cmd.Parameters.AddWithValue("@FaxId", faxInfoOutbound.FaxId.ToString());
            // The cast to object gives both sides of ?? a common type so DBNull.Value can be the
            // fallback. A null property binds as SQL NULL, while an empty string is stored as an
            // empty string. Every reference-typed field below uses the same pattern.
            cmd.Parameters.AddWithValue("@TermNumber", (object)faxInfoOutbound.TermNumber ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@OrigNumber", (object)faxInfoOutbound.OrigNumber ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@OrigCsid", (object)faxInfoOutbound.OrigCsid ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@TermCsid", (object)faxInfoOutbound.TermCsid ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Header", (object)faxInfoOutbound.Header ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@JobName", (object)faxInfoOutbound.JobName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@BillingCode", (object)faxInfoOutbound.BillingCode ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@FeedbackEmail", (object)faxInfoOutbound.FeedbackEmail ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CallBackUrl", (object)faxInfoOutbound.CallBackUrl ?? DBNull.Value);
            // Both ids are bound as their ToString text, like FaxId, so lookups against these
            // columns must compare text.
            cmd.Parameters.AddWithValue("@WfProductId", faxInfoOutbound.WfProductId.ToString());
            cmd.Parameters.AddWithValue("@WfUserId", faxInfoOutbound.WfUserId.ToString());
            cmd.Parameters.AddWithValue("@FromName", (object)faxInfoOutbound.FromName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ToName", (object)faxInfoOutbound.ToName ?? DBNull.Value);

            // Flags and status values are bound as their raw values with no null handling, so they
            // always carry a value.
            cmd.Parameters.AddWithValue("@UseCoversheet", faxInfoOutbound.UseCoversheet);
            cmd.Parameters.AddWithValue("@UseWFDefaultCoversheet", faxInfoOutbound.UseWFDefaultCoversheet);
            cmd.Parameters.AddWithValue("@WfCoversheetId", faxInfoOutbound.WfCoversheetId.ToString());
            cmd.Parameters.AddWithValue("@CoversheetTo", (object)faxInfoOutbound.CoversheetTo ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetToCompany", (object)faxInfoOutbound.CoversheetToCompany ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetToFax", (object)faxInfoOutbound.CoversheetToFax ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetToPhone", (object)faxInfoOutbound.CoversheetToPhone ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFrom", (object)faxInfoOutbound.CoversheetFrom ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFromCompany", (object)faxInfoOutbound.CoversheetFromCompany ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFromFax", (object)faxInfoOutbound.CoversheetFromFax ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFromPhone", (object)faxInfoOutbound.CoversheetFromPhone ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetMessage", (object)faxInfoOutbound.CoversheetMessage ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetMergeFirstFile", faxInfoOutbound.CoversheetMergeFirstFile);
            // The attachment list is reduced to one string by stringListSerialize. If that helper
            // returns null, the column becomes NULL.
            cmd.Parameters.AddWithValue("@AttachmentPaths", (object)stringListSerialize(faxInfoOutbound.AttachmentPaths) ?? DBNull.Value);

            // SourceId is stored as text through ToString, while SourceType is passed as its raw
            // value.
            cmd.Parameters.AddWithValue("@SourceId", faxInfoOutbound.SourceId.ToString());
            cmd.Parameters.AddWithValue("@Source", (object)faxInfoOutbound.Source ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@SourceType", faxInfoOutbound.SourceType);
            cmd.Parameters.AddWithValue("@MfpName", (object)faxInfoOutbound.MfpName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@MfpIp", (object)faxInfoOutbound.MfpIp ?? DBNull.Value);

            cmd.Parameters.AddWithValue("@WfApiFaxSendSubmitStatus", faxInfoOutbound.WfApiFaxSendSubmitStatus);
            // An unset time binds NULL. A set one is written to whole seconds, so 14:05:07.900 is
            // stored as 14:05:07. The fixed-width, largest-unit-first layout lets text comparison
            // in SQL order these values chronologically.
            cmd.Parameters.AddWithValue("@WfApiFaxSendSubmitUtc",
                      faxInfoOutbound.WfApiFaxSendSubmitUtc.HasValue
                            ? faxInfoOutbound.WfApiFaxSendSubmitUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);

            cmd.Parameters.AddWithValue("@WfApiFaxResultRetrieveStatus", faxInfoOutbound.WfApiFaxResultRetrieveStatus);
            // The parameter name is spelled with "WF", so the SQL text has to use exactly this
            // spelling.
            cmd.Parameters.AddWithValue("@WFApiFaxResultRetrieveUtc",
                faxInfoOutbound.WfApiFaxResultRetrieveUtc.HasValue
                     ? faxInfoOutbound.WfApiFaxResultRetrieveUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);

            // CreatedUtc is nullable here too, so a record created without a timestamp is stored
            // with NULL rather than a default time.
            cmd.Parameters.AddWithValue("@CreatedUtc",
        faxInfoOutbound.CreatedUtc.HasValue
                     ? faxInfoOutbound.CreatedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);

            cmd.Parameters.AddWithValue("@CreationNode", (object)faxInfoOutbound.CreationNode ?? DBNull.Value);

            cmd.Parameters.AddWithValue("@GetResult", faxInfoOutbound.GetResult);
            cmd.Parameters.AddWithValue("@CreateNotificationFile", faxInfoOutbound.CreateNotificationFile);
            cmd.Parameters.AddWithValue("@NotificationFileStatus", faxInfoOutbound.NotificationFileStatus);

            cmd.Parameters.AddWithValue("@PrintResult", faxInfoOutbound.PrintResult);
            cmd.Parameters.AddWithValue("@PrintResultStatus", faxInfoOutbound.PrintResultStatus);

            // The transmit job id is stored as text, while the two transmit times below follow the
            // same nullable timestamp formatting as the submit time.
            cmd.Parameters.AddWithValue("@TxApiJobId", faxInfoOutbound.TxApiJobId.ToString());
            cmd.Parameters.AddWithValue("@TxSentUtc",
                      faxInfoOutbound.TxSentUtc.HasValue
                            ? faxInfoOutbound.TxSentUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@TxCompletedUtc",
                faxInfoOutbound.TxCompletedUtc.HasValue
                     ? faxInfoOutbound.TxCompletedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@TxResultStatus", faxInfoOutbound.TxResultStatus);

            // The conditional needs the object cast because its branches differ in type. A count
            // that has a value binds as a number, and an unset count binds NULL rather than zero.
            cmd.Parameters.AddWithValue("@TxTotalPages", faxInfoOutbound.TxTotalPages.HasValue ? faxInfoOutbound.TxTotalPages.Value : (object)DBNull.Value);

            // The ten custom fields are free text and bind NULL when unset.
            cmd.Parameters.AddWithValue("@Custom1", (object)faxInfoOutbound.Custom1 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom2", (object)faxInfoOutbound.Custom2 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom3", (object)faxInfoOutbound.Custom3 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom4", (object)faxInfoOutbound.Custom4 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom5", (object)faxInfoOutbound.Custom5 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom6", (object)faxInfoOutbound.Custom6 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom7", (object)faxInfoOutbound.Custom7 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom8", (object)faxInfoOutbound.Custom8 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom9", (object)faxInfoOutbound.Custom9 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom10", (object)faxInfoOutbound.Custom10 ?? DBNull.Value);

            // GetImages and ImageDownloadStatus always bind a value. The info string and the two
            // file paths bind NULL when absent.
            cmd.Parameters.AddWithValue("@GetImages", faxInfoOutbound.GetImages);
            cmd.Parameters.AddWithValue("@ImageDownloadStatus", faxInfoOutbound.ImageDownloadStatus);
            cmd.Parameters.AddWithValue("@ImageDownloadStatusInfoStr", (object)faxInfoOutbound.ImageDownloadStatusInfoStr ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ImagePdfPath", (object)faxInfoOutbound.ImagePdfPath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ImageTiffPath", (object)faxInfoOutbound.ImageTiffPath ?? DBNull.Value);

            // ActionsCreatedStatus always has a value, while its info string on the next bound
            // line can be NULL.
            cmd.Parameters.AddWithValue("@ActionsCreatedStatus", faxInfoOutbound.ActionsCreatedStatus);

            cmd.Parameters.AddWithValue("@ActionsCreatedInfoStr", (object)faxInfoOutbound.ActionsCreatedInfoStr ?? DBNull.Value);

            // The info strings for the submit, retrieve and sync steps are stored as given, or
            // NULL when the step has not recorded any.
            cmd.Parameters.AddWithValue("@WfApiFaxSendSubmitInfoStr", (object)faxInfoOutbound.WfApiFaxSendSubmitInfoStr ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@WfApiFaxResultRetrieveInfoStr", (object)faxInfoOutbound.WfApiFaxResultRetrieveInfoStr ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@WfApiSyncStateInfoStr", (object)faxInfoOutbound.WfApiSyncStateInfoStr ?? DBNull.Value);

            // Elapsed milliseconds for each API step are bound as numbers when measured and as
            // NULL when not. This keeps "not measured" distinct from a measured zero.
            cmd.Parameters.AddWithValue("@WfApiFaxSendSubmitTimeMs", faxInfoOutbound.WfApiFaxSendSubmitTimeMs.HasValue ? faxInfoOutbound.WfApiFaxSendSubmitTimeMs.Value : (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@WfApiFaxResultRetrieveTimeMs", faxInfoOutbound.WfApiFaxResultRetrieveTimeMs.HasValue ? faxInfoOutbound.WfApiFaxResultRetrieveTimeMs.Value : (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@WfApiSyncStateTimeMs", faxInfoOutbound.WfApiSyncStateTimeMs.HasValue ? faxInfoOutbound.WfApiSyncStateTimeMs.Value : (object)DBNull.Value);

            // The average image download time follows the same rule, so NULL means no downloads
            // were timed.
            cmd.Parameters.AddWithValue("@ImageDownloadAveTimeMs", faxInfoOutbound.ImageDownloadAveTimeMs.HasValue ? faxInfoOutbound.ImageDownloadAveTimeMs.Value : (object)DBNull.Value);

            // The sync, image download and actions timestamps use the same second-precision text
            // format as the other times, keeping every time column comparable as text.
            cmd.Parameters.AddWithValue("@WfApiSyncStateUtc",
                 faxInfoOutbound.WfApiSyncStateUtc.HasValue
                     ? faxInfoOutbound.WfApiSyncStateUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ImageDownloadUtc",
               faxInfoOutbound.ImageDownloadUtc.HasValue
                     ? faxInfoOutbound.ImageDownloadUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ActionsCreatedUtc",
                faxInfoOutbound.ActionsCreatedUtc.HasValue
                     ? faxInfoOutbound.ActionsCreatedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss")
                            : (object)DBNull.Value);

            // ResubmitCount always binds its number, so a record that was never resubmitted stores
            // its current count rather than NULL.
            cmd.Parameters.AddWithValue("@ResubmitCount", faxInfoOutbound.ResubmitCount);

            // The id history is flattened by guidListSerialize. A null result is stored as NULL,
            // not as an empty list.
            cmd.Parameters.AddWithValue("@ApiIdHistory", (object)guidListSerialize(faxInfoOutbound.ApiIdHistory) ?? DBNull.Value);

            // The parameter name capitalises "Sheet" while the property is CoversheetSubject, so
            // the SQL text must reference @CoverSheetSubject exactly.
            cmd.Parameters.AddWithValue("@CoverSheetSubject", (object)faxInfoOutbound.CoversheetSubject ?? DBNull.Value);
        }
    }
}
