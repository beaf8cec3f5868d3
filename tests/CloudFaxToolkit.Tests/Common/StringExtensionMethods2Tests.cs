using CloudFaxToolkit.Common;
using Xunit;

namespace CloudFaxToolkit.Tests.Common
{
    /// <summary>
    /// The stored connection string keeps its password jumbled; the DAL jumbles it again to use it.
    /// </summary>
    public class StringExtensionMethods2Tests
    {
        [Fact]
        public void Jumble_TwiceGivesBackTheSource_AndOnceChangesLetters()
        {
            var source = "Data Source=db;Password=Secret42";
            var once = source.Jumble();

            Assert.NotEqual(source, once);
            Assert.Equal(source, once.Jumble());
            Assert.Null(((string)null).Jumble());
        }
    }
}
