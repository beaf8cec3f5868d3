/*
 * Builds a zip of diagnostic data: configuration rows as XML, table rows as CSV, the application
 * config files and recent logs. CreateDiagnosticFile recreates a scratch folder named
 * CftDiagnosticsExtract beside the target zip, fills it in three steps, zips it to fileName and
 * deletes the folder. The date-filtered tables and the log copy take diagnosticStartUtc as the
 * lower bound and the current UTC time as the upper bound. Each step rethrows any failure as a new
 * Exception with a descriptive prefix. After a failure the scratch folder is left behind until the
 * next run deletes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using System.IO.Compression;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Mgt;
using CloudFaxToolkit.Common.DAL;



namespace CloudFaxToolkit.Common.Controllers
{
    public static class DiagnosticsController
    {
        public static void CreateDiagnosticFile(string fileName, DateTime diagnosticStartUtc)
        {
            FileInfo fileInfo = new FileInfo(fileName);

            // extract directory
            string extractDirPath = string.Format("{0}\\CftDiagnosticsExtract", fileInfo.Directory);
            // The folder path is built with a backslash, so the layout assumes Windows paths.
            var extractDir = new DirectoryInfo(extractDirPath);

            // clean up extract directory
            if (extractDir.Exists)
                extractDir.Delete(true);
            extractDir.Create();

            saveDatabaseCSVs(extractDir, diagnosticStartUtc);

            copyLocalConfigFiles(extractDir, diagnosticStartUtc);

            copyLocalLogs(extractDir, diagnosticStartUtc);

            // create zip file
            ZipFile.CreateFromDirectory(extractDir.FullName, fileName);

            // clean up extract directory
            extractDir.Delete(true);
        }

        /// <summary>
        /// Writes single-object configuration types to XML and multi-row types to CSV. Any failure
        /// is rethrown as a plain Exception that carries only the inner message text.
        /// </summary>
        private static void saveDatabaseCSVs(DirectoryInfo extractDir, DateTime startUtc)
        {
            try
            {
                // config types
                CreateXmlFile<CloudFaxToolkit.Common.DAL.Config>(DalController.ConfigGet(), extractDir.FullName + "\\DB_Config.xml");
                CreateXmlFile<CloudFaxToolkit.Common.DAL.ArchiverConfig>(DalController.ArchiverConfigGet(), extractDir.FullName + "\\DB_ArchiverConfig.xml");
                CreateXmlFile<CloudFaxToolkit.Common.DAL.InboundConfig>(DalController.InboundConfigGet(), extractDir.FullName + "\\DB_InboundConfig.xml");
                CreateXmlFile<CloudFaxToolkit.Common.DAL.OutboundConfig>(DalController.OutboundConfigGet(), extractDir.FullName + "\\DB_OutboundConfig.xml");
                CreateXmlFile<CloudFaxToolkit.Common.DAL.InboundEmailMessageConfig>(DalController.InboundEmailMessageConfigGet(), extractDir.FullName + "\\DB_InboundEmailMessageConfig.xml");
                CreateXmlFile<CloudFaxToolkit.Common.DAL.OutboundSyncConfig>(DalController.OutboundSyncConfigGet(), extractDir.FullName + "\\DB_OutboundSyncConfig.xml");
                CreateXmlFile<CloudFaxToolkit.Common.DAL.RfConnectConfig>(DalController.RfConnectConfigGet(), extractDir.FullName + "\\DB_RfConnectConfig.xml");
                CreateXmlFile<CloudFaxToolkit.Common.DAL.SmtpClientConfig>(DalController.SmtpClientConfigGet(), extractDir.FullName + "\\DB_SmtpClientConfig.xml");
                CreateXmlFile<AllowedSenderSyncModuleConfig>(DalController.AllowedSenderSyncModuleConfigGet(), extractDir.FullName + "\\DB_AllowedSenderSyncModuleConfig.xml");
                CreateXmlFile<UserSyncModuleConfig>(DalController.UserSyncModuleConfigGet(), extractDir.FullName + "\\DB_UserSyncModuleConfig.xml");
                CreateXmlFile<DomainConfig>(DalController.DomainConfigGet(), extractDir.FullName + "\\DB_DomainConfig.xml");

                // info types
                CreateCSV<CloudFaxToolkit.Common.DAL.Device>(DalController.DeviceGetAll(), extractDir.FullName + "\\DB_Device.csv");
                CreateCSV<DropFolderConfig>(DalController.DropFolderConfigGetAll(), extractDir.FullName + "\\DB_DropFolderConfig.csv");
                CreateCSV<CloudFaxToolkit.Common.DAL.FaxConfigOutbound>(DalController.FaxConfigOutboundGetAll(), extractDir.FullName + "\\DB_FaxConfigOutbound.csv");
                CreateCSV<CloudFaxToolkit.Common.DAL.FaxConfigOutboundMapping>(DalController.FaxConfigOutboundMappingGetAll(), extractDir.FullName + "\\DB_FaxConfigOutboundMapping.csv");
                CreateCSV<SELVILOR.SDK.Models.FaxCoverPage>(DalController.FaxCoverPageGetAll(), extractDir.FullName + "\\DB_FaxCoverPage.csv");
                CreateCSV<SELVILOR.SDK.Models.Product>(DalController.ProductGetAll(), extractDir.FullName + "\\DB_Product.csv");
                CreateCSV<SELVILOR.SDK.Models.LoginInfo>(DalController.LoginInfoGetAll(), extractDir.FullName + "\\DB_LoginInfo.csv");
                CreateCSV<CloudFaxToolkit.Common.DAL.OutboundActionConfig>(DalController.OutboundActionConfigGetAll(), extractDir.FullName + "\\DB_OutboundActionConfig.csv");
                CreateCSV<CloudFaxToolkit.Common.DAL.Process>(DalController.ProcessGetAll(), extractDir.FullName + "\\DB_Process.csv");
                CreateCSV<CloudFaxToolkit.Common.DAL.Alert>(DalController.AlertGetByDateRange(startUtc, DateTime.UtcNow), extractDir.FullName + "\\DB_Alert.csv");

                // log types
                CreateCSV<CloudFaxToolkit.Common.DAL.FaxInfoInbound>(DalController.FaxInfoInboundGetByFilter(startUtc, DateTime.UtcNow), extractDir.FullName + "\\DB_FaxInfoInbound.csv");
                CreateCSV<CloudFaxToolkit.Common.DAL.FaxInfoOutbound>(DalController.FaxInfoOutboundGetByFilter(startUtc, DateTime.UtcNow, false, true), extractDir.FullName + "\\DB_FaxInfoOutbound.csv");

                CreateCSV<CloudFaxToolkit.Common.DAL.InboundAction>(DalController.InboundActionGetByFilter(startUtc, DateTime.UtcNow), extractDir.FullName + "\\DB_InboundAction.csv");
                CreateCSV<CloudFaxToolkit.Common.DAL.OutboundAction>(DalController.OutboundActionGetByFilter(startUtc, DateTime.UtcNow), extractDir.FullName + "\\DB_OutboundAction.csv");

                CreateCSV<CloudFaxToolkit.Common.DAL.DropFileInfo>(DalController.DropFileInfoGetByFilter(startUtc, DateTime.UtcNow), extractDir.FullName + "\\DB_DropFileInfo.csv");

                // version
                CreateCSV<CloudFaxToolkit.Common.DAL.CftVersion>(new List<CftVersion>() { DalController.CftVersionGet() }, extractDir.FullName + "\\DB_CftVersion.csv");
            }
            catch (Exception e)
            {
                throw new Exception("Error creating database CSV files: " + e.Message);
            }
        }

        private static void copyLocalConfigFiles(DirectoryInfo extractDir, DateTime startUtc)
        {
            try
            {
                // Parent of a DirectoryInfo built from the assembly's file path is the folder that
                // holds the assembly; the three config files are looked for in its GUI, Dashboard
                // and Service subfolders.
                var dirInfo = new DirectoryInfo(Assembly.GetExecutingAssembly().Location).Parent;
                var filesToCopy = new List<FileInfo>();
                filesToCopy.Add(new FileInfo(dirInfo.FullName + "\\GUI\\CloudFaxToolkit.Gui.exe.config"));
                filesToCopy.Add(new FileInfo(dirInfo.FullName + "\\Dashboard\\CloudFaxToolkit.Dashboard.exe.config"));
                filesToCopy.Add(new FileInfo(dirInfo.FullName + "\\Service\\CloudFaxToolkit.Service.exe.config"));

                filesToCopy.ForEach(i => 
                    { 
                        // Missing config files are skipped rather than treated as errors; CopyTo
                        // does not overwrite, which is fine because the extract folder was just
                        // recreated.
                        if (i.Exists) i.CopyTo(extractDir.FullName + "\\" + i.Name); 
                    }
                );
            }
            catch (Exception e)
            {
                throw new Exception("Error copying application config files to extract folder: " + e.Message);
            }
        }
        
        private static void copyLocalLogs(DirectoryInfo extractDir, DateTime startUtc)
        {
            try
            {
                // The cast requires the current logger to be an FCFileLogger; any other logger
                // type raises InvalidCastException, which is wrapped as a log-copy error.
                var logDir = new DirectoryInfo(((FCFileLogger)LogController.LoggerInstance).LogFolder);

                foreach (var fileInfo in logDir.GetFiles())
                {
                    // Only files directly in the log folder are considered, and a file is copied
                    // when its last write is at or after the start, compared in UTC.
                    if (fileInfo.LastWriteTimeUtc >= startUtc)
                        fileInfo.CopyTo(extractDir.FullName + "\\" + fileInfo.Name);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error copying log files to extract folder: " + e.Message);
            }
        }

        /// <summary>
        /// Serialises obj through an XmlSerializer for T into memory, then loads it into an
        /// XmlDocument and saves that to filePath. T, not the runtime type of obj, decides how it
        /// is serialised.
        /// </summary>
        public static void CreateXmlFile<T>(Object obj, string filePath)
        {
            var xmlDoc = new XmlDocument();
            var xs = new XmlSerializer(typeof(T));
            using (var memoryStream = new MemoryStream())
            {
                xs.Serialize(memoryStream, obj);
                memoryStream.Position = 0;
                xmlDoc.Load(memoryStream);
                xmlDoc.Save(filePath);
            }
        }

        public static void CreateCSV<T>(List<T> list, string filePath)
        {
            // StreamWriter replaces any existing file at filePath; the header is always written,
            // even for an empty list.
            using (var sw = new StreamWriter(filePath))
            {
                CreateHeader<T>(list, sw);
                CreateRows<T>(list, sw);
            }
        }

        /// <summary>
        /// Column names come from T's public properties in reflection order, with commas between
        /// them and a newline after the last. For example, properties Id and Name give "Id,Name". A
        /// type with no public properties makes the last-index read throw.
        /// </summary>
        private static void CreateHeader<T>(List<T> list, StreamWriter sw)
        {
            var infos = typeof(T).GetProperties();

            for (var i = 0; i < infos.Length - 1; i++)
                sw.Write(infos[i].Name + ",");

            var value = infos[infos.Length - 1].Name;
            sw.Write(value + sw.NewLine);
        }

        /// <summary>
        /// Each non-null item becomes one line of property values in the same order as the header.
        /// Null property values become empty fields, because string concatenation treats null as
        /// empty. Null items are skipped without leaving a blank line.
        /// </summary>
        private static void CreateRows<T>(List<T> list, StreamWriter sw)
        {
            foreach (var item in list)
            {
                if (item == null)
                    continue;

                var infos = typeof(T).GetProperties();
                for (var i = 0; i < infos.Length - 1; i++)
                {
                    var info = infos[i];
                    sw.Write(info.GetValue(item) + ",");
                }

                var lastInfo = infos[infos.Length - 1];
                sw.Write(lastInfo.GetValue(item) + sw.NewLine);
            }
        }
    }
}
