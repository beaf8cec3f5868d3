namespace CloudFaxToolkit.Common
{
    /// <summary>
    /// Shared application functions, imported with "using static" by the controllers.
    /// </summary>
    public static class AppFunctions
    {
    }
}
