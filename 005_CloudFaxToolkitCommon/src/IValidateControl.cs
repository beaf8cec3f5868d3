using System;

namespace CloudFaxToolkit.Common
{
    /// <summary>
    /// A settings control that checks and hands back what it edits, and tells its form when an edit is made.
    /// </summary>
    public interface IValidateControl
    {
        event EventHandler ConfigChanged;

        /// <summary>
        /// Item1 tells whether the values are valid; Item2 says why not.
        /// </summary>
        Tuple<bool, string> ValidateValues();

        object RetrieveValues();

        void ValuesChanged(object sender, EventArgs e);
    }
}
