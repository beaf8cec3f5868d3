/*
 * Checks modules against the license service and converts between Module enum values and their
 * names. LicenseIsGood checks only the modules turned on in AppConfig.DalConfig.
 * GetLicensedModules asks about every enum name and returns those the service grants. GetModules
 * and GetModuleNames apply the same eight config flags in the same order, so the two must be
 * changed together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using SELVILOR.SDK.Common;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Fax;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class LicenseChecker
    {
        //Lets make sure that our Username and Password are good. They belong to the instance.
        public static bool LicenseIsGood(string userName, string password)
        {
            bool rValue = true;

            try
            {
                List<string> modules = GetModuleNames(AppConfig.DalConfig);

                if (modules.Count == 0)
                {
                    return true;
                }

                var licenseResult = SELVILOR.SDK.Mgt.SetupInterface.LicenseCheck(userName, password, "CFT", modules);

                // A single false entry makes the result false, and entries that are true change
                // nothing. Exceptions are caught and ignored, and the method returns whatever
                // rValue holds when that happens.
                foreach (var pair in licenseResult.Result)
                {
                    if (!pair.Value)
                    {
                        rValue = false;
                    }
                }
            }
            catch
            {
            }
            
            return rValue;
        }


        /// <summary>
        /// Gets a list of Module enums that corresponds to the list of licensed modules from the server.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static List<Module> GetLicensedModules(string username, string password)
        {
            try
            {
                var licenseResult = SELVILOR.SDK.Mgt.SetupInterface.LicenseCheck(username, password, "CFT", GetAllModuleNames());

                if (licenseResult != null && licenseResult.Success)
                {
                    List<Module> licensedModules = new List<Module>();

                    // Only granted names are kept. Names that Enum.TryParse cannot match to
                    // Module, which is case-sensitive here, are dropped without an error.
                    var raw = licenseResult.Result.Where(x => x.Value == true).Select(x => x.Key);
                    Module aModule;

                    foreach (string nextModuleName in raw)
                    {
                        if (Enum.TryParse(nextModuleName, out aModule))
                        {
                            licensedModules.Add(aModule);
                        }
                    }

                    return licensedModules;
                }

            }
            catch { }

            // Reached when the call fails, throws, or comes back unsuccessful, so the caller
            // cannot tell "nothing licensed" apart from "check failed".
            return new List<Module>();

        }


        /// <summary>
        /// Lists the Module values whose config flag is set. It uses the same flags and order as
        /// GetModuleNames.
        /// </summary>
        public static List<Module> GetModules(Common.DAL.Config config)
        {
            List<Module> licensedModules = new List<Module>();

            if (config.DropFoldersEnabled)         licensedModules.Add(Module.DropFolder);
            if (config.InboundEnabled)             licensedModules.Add(Module.Inbound);
            if (config.CheckOutboundResultsEnabled) licensedModules.Add(Module.OutboundResult);
            if (config.AllowedSenderSyncModuleEnabled)    licensedModules.Add(Module.AdAllowedSenderSync);
            if (config.UserSyncModuleEnabled)      licensedModules.Add(Module.AdUserSync);
            if (config.AlertModuleEnabled)         licensedModules.Add(Module.Alert);
            if (config.HighAvailabilityModeEnabled) licensedModules.Add(Module.HighAvailability);
            if (config.SyncOutboundFaxesEnabled) licensedModules.Add(Module.OutboundResultSync);

            return licensedModules;
        }

        /// <summary>
        /// Gets a list of the module names that would need to be verified with PDS.
        /// </summary>
        /// <param name="config">CFT Config</param>
        /// <returns></returns>
        public static List<string> GetModuleNames(Common.DAL.Config config)
        {
            // The enum ToString names built here are the module identifiers that LicenseIsGood
            // sends to LicenseCheck.
            List<string> licensedModules = new List<string>();

            if (config.DropFoldersEnabled) licensedModules.Add(Module.DropFolder.ToString());
            if (config.InboundEnabled) licensedModules.Add(Module.Inbound.ToString());
            if (config.CheckOutboundResultsEnabled) licensedModules.Add(Module.OutboundResult.ToString());
            if (config.AllowedSenderSyncModuleEnabled) licensedModules.Add(Module.AdAllowedSenderSync.ToString());
            if (config.UserSyncModuleEnabled) licensedModules.Add(Module.AdUserSync.ToString());
            if (config.AlertModuleEnabled) licensedModules.Add(Module.Alert.ToString());
            if (config.HighAvailabilityModeEnabled) licensedModules.Add(Module.HighAvailability.ToString());
            if (config.SyncOutboundFaxesEnabled) licensedModules.Add(Module.OutboundResultSync.ToString());

            return licensedModules;
        }


        /// <summary>
        /// Returns all the module names in Module enum
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllModuleNames()
        {
            // Names come back in enum value order.
            return Enum.GetNames(typeof(Module)).ToList();
        }

        public static List<Module> GetAllModules()
        {
            var allModules = Enum.GetValues(typeof(Module));

            return allModules.Cast<Module>().ToList();
        }
    }
}
