/*
 * Adds a display form of a PhoneRow's number: "+", country code, a space, then the number, e.g.
 * "+44 5551234". A null country code gives only the number.
 */
namespace CloudFaxToolkit.Setup {
    using System.Xml.Serialization;

    public partial class PhoneSet {
        partial class PhoneRow {

            public string Readablenumber {
                get {
                    if (this.IsCountryCodeNull()) {
                        return this.PhoneNumber;
                    }
                    return string.Concat("+", this.CountryCode, " ", this.PhoneNumber);
                }
            }
        }
    }
}
