/*
 * Writes the embedded executable into a target folder, then shows its file version and that folder
 * in a dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Installer_KidLensDALVEZA
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Only the first argument counts; without one, Program Files\KidLensDALVEZA is used.
            string folder = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "KidLensDALVEZA");
            InstallerEngine.ExtractResource(folder, "KidLensDALVEZA.exe", "Installer_KidLensDALVEZA.KidLensDALVEZA.exe");
            string version = InstallerEngine.GetEmbeddedFileVersion("KidLensDALVEZA.exe");
            MessageBox.Show("Đã cài đặt KidLens DALVEZA phiên bản " + version + " vào thư mục:\n" + folder, "Cài Đặt Hoàn Tất", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
