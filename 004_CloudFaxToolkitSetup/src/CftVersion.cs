using System;

namespace CloudFaxToolkit.Setup
{
    public class CftVersion
    {
        public CftVersion(Version version)
        {
            AssemblyVersion = version;
        }
        
        public CftVersion()
        {
            AssemblyVersion = new Version(0, 0, 0, 0);
        }
        
        public Version AssemblyVersion { get; private set; }

        public string BinaryVersion => string.Join(".", AssemblyVersion.Major, AssemblyVersion.Minor);

        public string DatabaseVersion => string.Join(".", AssemblyVersion.Build, AssemblyVersion.Revision);

        public int BinaryVersionInt
        {
            // Encoded as major times 10000 plus minor, so 3.25 gives 30025; the setter splits it
            // back with DivRem (30025 gives 3, remainder 25) and keeps the database half.
            get => AssemblyVersion.Major * 10000 + AssemblyVersion.Minor;
            set
            {
                var quotient = Math.DivRem(value, 10000, out int remainder);
                AssemblyVersion = new Version(quotient, remainder, AssemblyVersion.Build, AssemblyVersion.Revision);
            }
        }
        
        public int DatabaseVersionInt
        {
            get => AssemblyVersion.Build * 10000 + AssemblyVersion.Revision;
            set {
                // Same scheme for the database half: 10007 sets Build 1 and Revision 7. A negative
                // value makes the Version constructor throw.
                var quotient = Math.DivRem(value, 10000, out int remainder);
                AssemblyVersion = new Version(AssemblyVersion.Major, AssemblyVersion.Minor, quotient, remainder);
            }
        }

        public static CftVersion ParseVersion(
            String binaryMajor = null,
            String binaryMinor = null,
            String databaseMajor = null,
            String databaseMinor = null)
        {
            var major = 0;
            // A part that is null or not an integer falls back to 0 instead of failing, so ("3",
            // null, "x", "7") gives 3.0.0.7.
            try
            {
                major = int.Parse(binaryMajor);
            }
            catch
            {
            }

            var minor = 0;
            try
            {
                minor = int.Parse(binaryMinor);
            }
            catch
            {
            }

            var dbmajor = 0;
            try
            {
                dbmajor = int.Parse(databaseMajor);
            }
            catch
            {
            }
            
            var dbminor = 0;
            try
            {
                dbminor = int.Parse(databaseMinor);
            }
            catch
            {
            }

            return new CftVersion(new Version(major, minor, dbmajor, dbminor));
        }

        public static CftVersion ParseVersion(String fourPartVersionString)
        {
            // A call with one string binds here, because C# prefers the overload that needs no
            // default arguments; a two-part string such as "3.25" leaves Build and Revision at -1.
            return new CftVersion(new Version(fourPartVersionString));
        }

        public static CftVersion ParseVersion(String twoPartBinaryVersionString = "", string twoPartDatabaseVersionString = "")
        {
            if (string.IsNullOrEmpty(twoPartBinaryVersionString))
                twoPartBinaryVersionString = "0.0";

            if (string.IsNullOrEmpty(twoPartDatabaseVersionString))
                twoPartDatabaseVersionString = "0.0";

            return ParseVersion(twoPartBinaryVersionString + "." + twoPartDatabaseVersionString);
        }

        public static CftVersion ParseVersion(int? binaryVersion = null, int? databaseVersion = null)
        {
            CftVersion version = new CftVersion();
            if (binaryVersion != null)
                version.BinaryVersionInt = binaryVersion.Value;

            if (databaseVersion != null)
                version.DatabaseVersionInt = databaseVersion.Value;

            return version;
        }
    }
}
