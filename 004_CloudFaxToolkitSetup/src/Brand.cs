/*
 * Reads brand assets embedded under the assembly's Brand resource folder into one shared Instance,
 * built once in the static constructor: an icon, a logo, terms and conditions, and a company name.
 * Each resource is recognised by the part of its name after ".Brand."; any other name is ignored.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CloudFaxToolkit.Setup
{
    public class Brand
    {
        public Image Logo;
        public MemoryStream LogoData;
        public Icon Icon;
        public MemoryStream IconData;
        public String Name;
        public TermsConditions TermsAndConditions;

        /// <summary>
        /// True only when terms were embedded and their data holds non-whitespace text.
        /// </summary>
        public bool HasTermsAndConditions =>
            TermsAndConditions != null && !string.IsNullOrWhiteSpace(TermsAndConditions.Data);

        public const string FILE_NAME_NO_EXT_COMPANY = "Company";
        public const string FILE_NAME_ICON = "CompanyIcon.ico";
        public const string FILE_NAME_TERMS = "CompanyTerms.rtf";
        public const string FILE_NAME_LOGO = "CompanyLogo.png";
        public const string FOLDER_NAME_BRAND = "Brand";

        // singleton pattern
        public static readonly Brand Instance;
        static Brand()
        {
            Instance = new Brand();
        }

        private Brand()
        {
            Load();
        }

        private void Load()
        { 
            var assembly = Assembly.GetExecutingAssembly();

            var prefix = $"{assembly.GetName().Name}.{FOLDER_NAME_BRAND}";
            // Resource names use dots as separators, e.g. "App.Brand.CompanyLogo.png", so this
            // marker separates the folder from the file name.
            var check = $".{FOLDER_NAME_BRAND}.";

            // Inline brand file copy processing
            foreach (var x in assembly.GetManifestResourceNames().Where(x => x.Contains(check)))
            {
                // extract the important part of the resource name
                var part = x.Substring(x.IndexOf(check) + check.Length);

                if (part == FILE_NAME_ICON)
                {
                    Copy(assembly, x, out IconData);
                    Icon = new Icon(IconData, 128, 128);
                }
                else if (part == FILE_NAME_LOGO)
                {
                    Copy(assembly, x, out LogoData);
                    // GDI+ needs a Bitmap's source stream to stay open for the bitmap's life, so
                    // the copy is kept in LogoData rather than disposed.
                    Logo = new Bitmap(LogoData);
                }
                else if (part == FILE_NAME_TERMS)
                {
                    TermsAndConditions = TermsConditions.FromStream(assembly.GetManifestResourceStream(x));
                }
                else
                {
                    var fileNameNoExt = Path.GetFileNameWithoutExtension(part);
                    if (fileNameNoExt == FILE_NAME_NO_EXT_COMPANY)
                    {
                        // The name is the text after the first dot of a resource named
                        // Company.<name>: "Company.Acme" gives "Acme", while "Company.Acme.Ltd"
                        // has "Company.Acme" as its name without extension and is not taken.
                        Name = Path.GetExtension(part).Substring(1);
                    }
                }
            }
        }

        private void Copy(Assembly assembly, string resourceName, out MemoryStream dest)
        {
            dest = new MemoryStream();
            using (var s = assembly.GetManifestResourceStream(resourceName))
            {
                s.CopyTo(dest);
            }

            // Rewound so the Icon and Bitmap constructors read from the first byte.
            dest.Position = 0;
        }
    }
}
