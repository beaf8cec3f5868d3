/*
 * Declares the data-access contract used by the web API: a health check, login lookup by SID, fax
 * line by id, contact and cover page queries, outbound fax creation and print driver
 * configuration.
 */
using CloudFaxToolkit.SDK.Models;
using CloudFaxToolkit.WebApi.Common;
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.WebApi.DAL
{
    public interface IDal
    {
        bool IsUp();
        CftLogin CftLoginGetBySid(string sid);
        FaxLine FaxLineGetById(Guid id);
        List<Contact> ContactGetByOwnerId(Guid ownerId);
        List<Contact> ContactGetByType(ContactVisibility type);
        List<CoverPage> CoverPageGetByRefEntityId(Guid refEntityId);
        List<CoverPage> CoverPageGetByRefEntityType(ACLType refEntityType);
        void OutboundFaxCreate(OutboundFax outboundFax, OutboundFaxParameters outboundFaxParameters);
        OutboundFaxParameters? PrintDriverConfigGet();
    }
}
