namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Whether an edit dialog makes a new record or changes a stored one.
    /// </summary>
    public enum FormType
    {
        Add,
        Edit
    }
}
