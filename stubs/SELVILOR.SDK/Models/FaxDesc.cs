// Stands in for the cloud fax service's client SDK, which can't be had here.
using System;
using System.Collections.Generic;

namespace SELVILOR.SDK.Models
{
    /// <summary>
    /// Anything that names a fax at the service.
    /// </summary>
    public interface IFaxId
    {
        Guid Id { get; }
    }

    /// <summary>
    /// A bare fax id, to ask about a fax.
    /// </summary>
    public class FaxId : IFaxId
    {
        public Guid Id { get; private set; }

        public FaxId(Guid id)
        {
            Id = id;
        }
    }

    /// <summary>
    /// What the service holds on one fax: its status, pages, one call entry per recipient (or
    /// the one call that brought it in) and, when documents were asked for, its files.
    /// </summary>
    public class FaxDesc : IFaxId
    {
        public Guid Id { get; set; }
        public Guid LoginId { get; set; }
        public FaxStatus FaxStatus { get; set; }
        public int? PageCount { get; set; }
        public List<FaxCallInfo> FaxCallInfoList { get; set; } = new List<FaxCallInfo>();
        public List<FaxFileInfo> FaxFileList { get; set; } = new List<FaxFileInfo>();
    }

    /// <summary>
    /// One fax call: who called whom, when it ended and how.
    /// </summary>
    public class FaxCallInfo
    {
        public CallResult CallResult { get; set; }
        public string OrigNumber { get; set; }
        public string OrigCSID { get; set; }
        public string TermNumber { get; set; }
        public string TermCSID { get; set; }
        public DateTime? CompletedUTC { get; set; }
    }

    /// <summary>
    /// The files of a fax in the format asked for.
    /// </summary>
    public class FaxFileInfo
    {
        public List<FaxFile> FaxFiles { get; set; } = new List<FaxFile>();
    }

    /// <summary>
    /// One fax document file.
    /// </summary>
    public class FaxFile
    {
        public byte[] FileContents { get; set; }
    }
}
