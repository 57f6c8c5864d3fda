using System.Drawing;
using SolvoZa;
using Xunit;

// Mono's GDI+ (libgdiplus and pango) is not thread-safe: the classes that make controls run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElleTra.Tests
{
    public class BuildTests
    {
        [Fact]
        public void ResourceBitmapLoadsThroughProperties()
        {
            Bitmap logo = ElleTra.Properties.Resources.Logo;

            Assert.NotNull(logo);
            Assert.True(logo.Width <= 255 && logo.Height <= 255);
        }

        [Fact]
        public void VersionSplitsIntoPatternParts()
        {
            Assert.Equal("1.2.3", new CymeDor(10203, new[] { 100, 100, 100 }).ToString());
            Assert.Equal("1.2.3", new CymeDor(123, 3, 10).ToString());
            Assert.Equal("10203", new CymeDor(10203).ToString());
        }
    }
}
