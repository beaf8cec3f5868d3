namespace CloudFaxToolkit.Setup {
    
    /// <summary>
    /// The generated part of the typed DataSet PhoneSet: only the row members that PhoneSet.cs
    /// reads.
    /// </summary>
    public partial class PhoneSet : global::System.Data.DataSet {
        
        public partial class PhoneRow : global::System.Data.DataRow {
            
            internal PhoneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
            
            public string PhoneNumber {
                get {
                    return ((string)(this["PhoneNumber"]));
                }
                set {
                    this["PhoneNumber"] = value;
                }
            }
            
            public int CountryCode {
                get {
                    return ((int)(this["CountryCode"]));
                }
                set {
                    this["CountryCode"] = value;
                }
            }
            
            public bool IsCountryCodeNull() {
                return this.IsNull("CountryCode");
            }
        }
    }
}
