// Stands in for the cloud fax service's client SDK, which can't be had here.
namespace SELVILOR.SDK.Models.Configurations
{
    /// <summary>
    /// How a generated string (a password) is made: Complex mixes letters, digits and symbols.
    /// </summary>
    public enum GenerationStyle
    {
        Complex = 0
    }
}
