// Stands in for the cloud fax service's account, which can't be had here: the records of the
// stand-in account that have no SDK model of their own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SELVILOR.SDK.Models;

namespace SELVILOR.SDK.Store
{
    /// <summary>
    /// A fax the account sent or received, with its calls, documents and the state each
    /// application has set on it.
    /// </summary>
    internal class StoredFax
    {
        public Guid Id { get; set; }
        public Guid ProductId { get; set; }
        public Guid LoginId { get; set; }
        public Direction Direction { get; set; } = Direction.Inbound;
        public FaxStatus FaxStatus { get; set; } = FaxStatus.Completed;
        public int? PageCount { get; set; }
        public DateTime? CreatedUtc { get; set; }
        public string JobName { get; set; }
        public string Header { get; set; }
        public string BillingCode { get; set; }
        public string FeedbackEmail { get; set; }
        public string CallBackUrl { get; set; }
        public string Resolution { get; set; }
        public string SenderName { get; set; }
        public string AppSource { get; set; }
        public Guid CoverPageId { get; set; }

        public List<FaxCallInfo> Calls { get; } = new List<FaxCallInfo>();
        public List<StoredDocument> Documents { get; } = new List<StoredDocument>();
        public List<StoredAppState> AppStates { get; } = new List<StoredAppState>();
        public List<string> CustKeys { get; } = new List<string>();
        public Dictionary<string, string> Params { get; } = new Dictionary<string, string>();

        /// <summary>
        /// When the fax ended: its first call's end, else when it was made.
        /// </summary>
        public DateTime? FaxUtc
        {
            get { return Calls.Select(i => i.CompletedUTC).FirstOrDefault(i => i.HasValue) ?? CreatedUtc; }
        }

        /// <summary>
        /// The state set by the application, else the state of a fax no application has marked.
        /// </summary>
        public ApplicationState StateFor(ApplicationName application)
        {
            StoredAppState state = AppStates.FirstOrDefault(i => i.Application == application);
            if (state != null)
                return state.State;
            return Direction == Direction.Inbound ? ApplicationState.Complete_Received_GotResult : ApplicationState.Complete_Sent_GotResult;
        }

        public bool HasFaxFile(string storeFolder)
        {
            return Documents.Any(i => File.Exists(i.FullPath(storeFolder)));
        }
    }

    /// <summary>
    /// A document file of a fax. File is relative to the store folder (or absolute); Format is
    /// empty for a document in none of the fax formats.
    /// </summary>
    internal class StoredDocument
    {
        public FileFormat? Format { get; set; }
        public string File { get; set; }

        public string FullPath(string storeFolder)
        {
            return Path.Combine(storeFolder, File.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
        }
    }

    internal class StoredAppState
    {
        public ApplicationName Application { get; set; }
        public ApplicationState State { get; set; }
    }

    internal class StoredBrandedApp
    {
        public string Application { get; set; }
        public string Brand { get; set; }
        public string CurrentVersion { get; set; }
        public string UpdateUrl { get; set; }
        public string SupportEmail { get; set; }
    }

    /// <summary>
    /// An expected refusal of a call: its message is the call's ErrorString.
    /// </summary>
    internal class ApiException : Exception
    {
        public ApiException(string message) : base(message)
        {
        }
    }
}
