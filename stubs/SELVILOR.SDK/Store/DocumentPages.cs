// Stands in for the cloud fax service's account, which can't be had here: tells the format and
// the page count of the fax documents it keeps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using SELVILOR.SDK.Models;

namespace SELVILOR.SDK.Store
{
    internal static class DocumentPages
    {
        /// <summary>
        /// Tiff or PdfFromRaw from the file's first bytes; null for a file in neither format.
        /// </summary>
        public static FileFormat? FormatOf(string path)
        {
            byte[] head = new byte[4];
            using (FileStream file = File.OpenRead(path))
            {
                file.Read(head, 0, head.Length);
            }
            if (IsTiff(head))
                return FileFormat.Tiff;
            if (Encoding.ASCII.GetString(head) == "%PDF")
                return FileFormat.PdfFromRaw;
            return null;
        }

        /// <summary>
        /// Pages of a TIFF (its image directories) or a PDF (its page objects); any other
        /// document is sent as one page.
        /// </summary>
        public static int Count(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            if (IsTiff(data))
                return CountTiff(data);
            string text = Encoding.GetEncoding(28591).GetString(data);
            if (text.StartsWith("%PDF"))
                return Math.Max(1, Regex.Matches(text, @"/Type\s*/Page(?![A-Za-z])").Count);
            return 1;
        }

        private static bool IsTiff(byte[] data)
        {
            return data.Length >= 4 && ((data[0] == 'I' && data[1] == 'I' && data[2] == 42 && data[3] == 0) || (data[0] == 'M' && data[1] == 'M' && data[2] == 0 && data[3] == 42));
        }

        private static int CountTiff(byte[] data)
        {
            bool little = data[0] == 'I';
            Func<long, int, long> read = (offset, size) =>
            {
                long value = 0;
                for (int i = 0; i < size; i++)
                    value |= (long)data[offset + (little ? i : size - 1 - i)] << (8 * i);
                return value;
            };

            int pages = 0;
            HashSet<long> seen = new HashSet<long>();
            long directory = data.Length >= 8 ? read(4, 4) : 0;
            while (directory > 0 && directory + 2 <= data.Length && seen.Add(directory))
            {
                pages++;
                long next = directory + 2 + 12 * read(directory, 2);
                directory = next + 4 <= data.Length ? read(next, 4) : 0;
            }
            return Math.Max(1, pages);
        }
    }
}
