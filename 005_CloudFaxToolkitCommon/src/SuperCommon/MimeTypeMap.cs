using System;

namespace SuperCommon
{
    public static class MimeTypeMap
    {
        /// <summary>
        /// The file extension, with its dot, of a MIME type ("application/pdf" gives ".pdf"). An unknown
        /// type throws when asked to, else gives an empty string.
        /// </summary>
        public static string GetExtension(string mimeType, bool throwErrorIfNotFound)
        {
            if (mimeType != null && MimeKit.MimeTypes.TryGetExtension(mimeType, out var extension))
                return extension;
            if (throwErrorIfNotFound)
                throw new ArgumentException("Requested mime type is not registered: " + mimeType);
            return string.Empty;
        }
    }
}
