/*
 * Checks the installer engine against the executable resource in its own assembly: extractions
 * into fresh temporary folders must yield exact copies of that resource, and the version lookup
 * must return the carried version or N/A.
 */
using System;
using System.IO;
using Installer_KidLensDALVEZA;
using Xunit;

namespace Installer.Tests
{
    public class InstallerEngineTests
    {
        const string Resource = "Installer_KidLensDALVEZA.KidLensDALVEZA.exe";

        /// <summary>
        /// Reads the whole resource into memory so that each test compares against the exact
        /// embedded bytes.
        /// </summary>
        static byte[] Embedded()
        {
            using (Stream stream = typeof(InstallerEngine).Assembly.GetManifestResourceStream(Resource))
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        static string NewFolder()
        {
            // The GUID directory keeps runs apart and does not exist yet, so extraction must
            // create both levels; the inner name also contains a space.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "KidLens DALVEZA");
        }

        [Fact]
        public void ExtractResourceCreatesTheFolderAndWritesTheCarriedProgram()
        {
            string folder = NewFolder();
            InstallerEngine.ExtractResource(folder, "KidLensDALVEZA.exe", Resource);
            Assert.Equal(Embedded(), File.ReadAllBytes(Path.Combine(folder, "KidLensDALVEZA.exe")));
        }

        [Fact]
        public void ExtractResourceFallsBackToTheGivenResourceName()
        {
            string folder = NewFolder();
            InstallerEngine.ExtractResource(folder, "Other.exe", Resource);
            Assert.Equal(Embedded(), File.ReadAllBytes(Path.Combine(folder, "Other.exe")));
        }

        [Fact]
        public void GetEmbeddedFileVersionReadsTheCarriedProgramOrGivesNA()
        {
            Assert.Equal("1.2.3.0", InstallerEngine.GetEmbeddedFileVersion("KidLensDALVEZA.exe"));
            // An unknown file name must yield the literal N/A rather than an exception.
            Assert.Equal("N/A", InstallerEngine.GetEmbeddedFileVersion("Missing.exe"));
        }
    }
}
