namespace CloudFaxToolkit.WebApi.DAL
{
    /// <summary>
    /// Settings record holding the licence key, module switches, purge age and remote fax service
    /// connection details.
    /// </summary>
    [System.Serializable]
    public class Config
    {
        // This can be used to set the appSource (e.g. the origin of the fax, HttpApi, DropFolder, etc)
        public string AppSource { get; set; } = "CFT";

        public System.Guid LicenseKey { get; set; }

        public System.Guid PrintDriverEnabled { get; set; }

        // IMPORTANT: Be mindful of what you turn ON and how many modules of the same type you enable.
        // For example: If you enable multiple Inbound Modules in a single instance, you could end up with duplicate faxes.
        public bool DropFoldersEnabled { get; set; } = false;
        /// <summary>
        /// Every module switch defaults to off, so a new instance runs nothing until each module is
        /// enabled explicitly.
        /// </summary>
        public bool InboundEnabled { get; set; } = false;
        public bool CheckOutboundResultsEnabled { get; set; } = false;
        public bool SyncOutboundFaxesEnabled { get; set; } = false;
        public bool AllowedSenderSyncModuleEnabled { get; set; } = false;
        public bool UserSyncModuleEnabled { get; set; } = false;
        public bool HighAvailabilityModeEnabled { get; set; } = false;
        public bool AlertModuleEnabled { get; set; } = false;
        public bool ProductCacheEnabled { get; set; } = false;
        public bool LoginInfoCacheEnabled { get; set; } = false;
        public bool FaxCoverPageCacheEnabled { get; set; } = false;
        public bool DbPurgeEnabled { get; set; } = false;
        /// <summary>
        /// Age in seconds; it defaults to zero, and its meaning when purging is on is decided by
        /// the purge code.
        /// </summary>
        public int DbPurgeAgeSecs { get; set; } = 0;

        public string WfApiEndpointUrl { get; set; } = null;
        public string WfAPIEncoding { get; set; } = null;

        public string WfApiUser { get; set; } = null;
        public string WfApiPassword { get; set; } = null;

        /// <summary>
        /// A public field, not a property, unlike the other settings; it stays null unless
        /// assigned.
        /// </summary>
        public string InstanceName = null;

        public Config()
        { }

        /// <summary>
        /// Sets only the endpoint address and encoding; credentials and module switches keep their
        /// defaults.
        /// </summary>
        public Config(string endPointUrl, string endpointEncoding)
        {
            this.WfApiEndpointUrl = endPointUrl;
            this.WfAPIEncoding = endpointEncoding;
        }
    }
}
