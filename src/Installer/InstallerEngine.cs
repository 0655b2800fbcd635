/*
 * Copies files embedded as manifest resources of the running assembly onto disk, and reads the
 * file version of such a resource. Both methods find a resource by the end of its name, accepting
 * the file name as given or with spaces turned into underscores, and take the first match.
 * ExtractResource writes into a target folder and shows a message box if the resource is missing.
 * GetEmbeddedFileVersion copies the resource to the temp folder, reads its version, deletes the
 * copy and answers "N/A" on failure.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Installer_KidLensDALVEZA
{
    public static class InstallerEngine
    {
        public static void ExtractResource(string targetDirectory, string fileName, string resourceName)
        {
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            string filePath = Path.Combine(targetDirectory, fileName);
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The caller's resourceName is used only when no manifest name ends with the file
            // name. For example, "My App.exe" also matches a resource ending in "My_App.exe".
            string matchedResourceName = resourceName;
            foreach (string name in assembly.GetManifestResourceNames())
            {
                if (name.EndsWith(fileName, StringComparison.OrdinalIgnoreCase) || 
                    name.EndsWith(fileName.Replace(" ", "_"), StringComparison.OrdinalIgnoreCase))
                {
                    matchedResourceName = name;
                    break;
                }
            }

            using (Stream stream = assembly.GetManifestResourceStream(matchedResourceName))
            {
                // A missing resource shows an error and returns without creating the output file.
                if (stream == null)
                {
                    MessageBox.Show("Lỗi cấu trúc: Không tìm thấy gói dữ liệu phần mềm gốc bên trong bộ cài đặt này.\n\nVui lòng báo lại với nhà phát triển.", "Lỗi Cài Đặt", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                byte[] buffer = new byte[8192];
                // FileMode.Create overwrites an existing file of the same name.
                using (FileStream output = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    int bytesRead;
                    while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, bytesRead);
                    }
                }
            }
        }

        public static string GetEmbeddedFileVersion(string fileName)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string matchedResourceName = null;
                foreach (string name in assembly.GetManifestResourceNames())
                {
                    if (name.EndsWith(fileName, StringComparison.OrdinalIgnoreCase) || 
                        name.EndsWith(fileName.Replace(" ", "_"), StringComparison.OrdinalIgnoreCase))
                    {
                        matchedResourceName = name;
                        break;
                    }
                }

                // Unlike ExtractResource, there is no fallback name here, so no suffix match means
                // "N/A".
                if (string.IsNullOrEmpty(matchedResourceName)) return "N/A";

                // The temp copy keeps the plain file name, so an existing temp file with that name
                // is overwritten.
                string tempPath = Path.Combine(Path.GetTempPath(), fileName);
                using (Stream stream = assembly.GetManifestResourceStream(matchedResourceName))
                {
                    if (stream == null) return "N/A";
                    using (FileStream output = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[8192];
                        int bytesRead;
                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, bytesRead);
                        }
                    }
                }

                if (File.Exists(tempPath))
                {
                    string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(tempPath).FileVersion;
                    // A failed delete is ignored, and the version is still returned.
                    try { File.Delete(tempPath); } catch { }
                    return version;
                }
            }
            catch (Exception) { }
            return "N/A";
        }
    }
}
