/*
 * Checks that FindUpdate, given a folder with an update manifest as a plain path or a file URL,
 * offers the update only when the manifest's version is newer than the current one. It also checks
 * that a folder without the manifest throws.
 */
using System;
using System.IO;
using Xunit;
using Updater = SoftwareUpdater.SoftwareUpdater;

namespace ClientLibs.Tests
{
    public class SoftwareUpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder. The
        /// constructor creates it and Dispose removes it with its contents.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));

        public SoftwareUpdaterTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        [Theory]
        [InlineData(false, "1.1.0.0", true)]
        [InlineData(false, "1.2.0.0", false)]
        [InlineData(true, "1.1.0.0", true)]
        public void FindUpdate_OffersOnlyNewerVersion(bool asFileUrl, string current, bool expectUpdate)
        {
            File.WriteAllText(Path.Combine(_dir, "update.txt"), "version=1.2.0.0\ninstaller=Setup.exe\n");
            string location = asFileUrl ? new Uri(_dir).AbsoluteUri : _dir;

            var update = Updater.FindUpdate(new[] { location }, Version.Parse(current));

            if (!expectUpdate)
                Assert.Null(update);
            else
            {
                Assert.Equal(new Version(1, 2, 0, 0), update.Version);
                Assert.Equal(Path.Combine(_dir, "Setup.exe"), update.Installer.LocalPath);
            }
        }

        [Fact]
        public void FindUpdate_LocationWithoutManifest_Throws()
        {
            Assert.ThrowsAny<Exception>(() => Updater.FindUpdate(new[] { _dir }, new Version(1, 0)));
        }
    }
}
