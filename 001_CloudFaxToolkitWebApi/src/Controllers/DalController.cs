/*
 * Static gateway between callers and the IDal set at startup, adding one recovery step around each
 * data call. Each wrapper tries the DAL once. On any exception it blocks in WaitIfDalDown until
 * the DAL reports up, sleeps 10 seconds and tries once more; a second failure is rethrown and the
 * first exception is discarded. Init must run before any other member, because every call goes
 * through the stored dal reference. The calling thread stays blocked for the whole wait, which has
 * no upper bound.
 */
using CloudFaxToolkit.SDK.Models;
using CloudFaxToolkit.WebApi.Common;
using CloudFaxToolkit.WebApi.DAL;
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.WebApi.Controllers
{
    public static class DalController
    {
        private static String controllerName = "DalController";

        /// <summary>
        /// Shared by all callers and replaced on each Init call.
        /// </summary>
        private static IDal dal;

        private static String nodeName;

        /// <summary>
        /// Only stores the references; nothing is checked or contacted here.
        /// </summary>
        public static void Init(IDal dal, string nodeName)
        {
            DalController.dal = dal;
            DalController.nodeName = nodeName;
        }

        #region Helper Methods

        public static void WaitIfDalDown()
        {
            // Polls once a minute: each down result logs an error and sleeps 60 seconds. If IsUp
            // itself throws, that exception leaves this method and the wrapper that called it.
            while (!DalIsUp())
            {
                LogController.LogError(controllerName, "DAL may be down, waiting 60 seconds.");
                System.Threading.Thread.Sleep(1000 * 60);
            }
        }

        #endregion

        #region Status

        /// <summary>
        /// Passes straight through to the DAL's IsUp; before Init, dal is null and this call
        /// throws.
        /// </summary>
        public static Boolean DalIsUp()
        {
            return dal.IsUp();
        }

        #endregion

        #region CftLogin

        public static CftLogin CftLoginGetBySid(String sid)
        {
            CftLogin cftLogin = null;

            try
            {
                // First attempt; an exception of any type leads into the wait-and-retry path
                // below.
                cftLogin = dal.CftLoginGetBySid(sid);
            }
            catch (Exception e)
            {
                // Returns at once if the DAL already reports up, so the retry then follows after
                // only the 10-second pause.
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    cftLogin = dal.CftLoginGetBySid(sid);
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }

            return cftLogin;
        }

        #endregion

        #region FaxLine

        public static FaxLine FaxLineGetById(Guid id)
        {
            FaxLine faxLine = null;

            try
            {
                faxLine = dal.FaxLineGetById(id);
            }
            catch (Exception e)
            {
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    faxLine = dal.FaxLineGetById(id);
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }

            return faxLine;
        }

        #endregion

        #region Contact

        public static List<Contact> ContactGetByOwnerId(Guid ownerId)
        {
            // This empty list is replaced by the DAL's result on whichever attempt succeeds, so
            // the caller gets exactly what the DAL returned.
            List<Contact> contacts = new List<Contact>();

            try
            {
                contacts = dal.ContactGetByOwnerId(ownerId);
            }
            catch (Exception e)
            {
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    contacts = dal.ContactGetByOwnerId(ownerId);
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }

            return contacts;
        }

        public static List<Contact> ContactGetByType(ContactVisibility type)
        {
            List<Contact> contacts = new List<Contact>();

            try
            {
                contacts = dal.ContactGetByType(type);
            }
            catch (Exception e)
            {
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    contacts = dal.ContactGetByType(type);
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }

            return contacts;
        }

        #endregion

        #region CoverPage

        public static List<CoverPage> CoverPageGetByRefEntityId(Guid refEntityId)
        {
            List<CoverPage> coverPages = new List<CoverPage>();

            try
            {
                coverPages = dal.CoverPageGetByRefEntityId(refEntityId);
            }
            catch (Exception e)
            {
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    coverPages = dal.CoverPageGetByRefEntityId(refEntityId);
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }

            return coverPages;
        }


        public static List<CoverPage> CoverPageGetByRefEntityType(ACLType refEntityType)
        {
            List<CoverPage> coverPages = new List<CoverPage>();

            try
            {
                coverPages = dal.CoverPageGetByRefEntityType(refEntityType);
            }
            catch (Exception e)
            {
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    coverPages = dal.CoverPageGetByRefEntityType(refEntityType);
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }

            return coverPages;
        }

        #endregion

        #region OutboundFax

        /// <summary>
        /// Nothing is returned, so a create that fails twice shows up only as the second exception.
        /// The retry passes the same outboundFax and parameters objects again.
        /// </summary>
        public static void OutboundFaxCreate(OutboundFax outboundFax, OutboundFaxParameters outboundFaxParameters)
        {
            try
            {
                dal.OutboundFaxCreate(outboundFax, outboundFaxParameters);
            }
            catch (Exception e)
            {
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    dal.OutboundFaxCreate(outboundFax, outboundFaxParameters);
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }
        }

        #endregion

        #region PrintDriver

        /// <summary>
        /// Retrieves the print driver configuration values.
        /// </summary>
        public static OutboundFaxParameters PrintDriverConfigGet()
        {
            // The DAL returns the print driver settings as an OutboundFaxParameters, not as a
            // PrintDriverConfig.
            OutboundFaxParameters printDriverConfig = null;

            try
            {
                printDriverConfig = dal.PrintDriverConfigGet();
            }
            catch (Exception e)
            {
                WaitIfDalDown();

                try
                {
                    // Wait 10 seconds and retry
                    System.Threading.Thread.Sleep(1000 * 10);
                    printDriverConfig = dal.PrintDriverConfigGet();
                }
                catch (Exception e2)
                {
                    throw e2;
                }
            }

            return printDriverConfig;
        }

        #endregion
    }
}
