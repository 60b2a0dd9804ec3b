/*
 * Reads zip archives with SharpZipLib in two ways. The instance method extracts the whole archive
 * into a folder and reports success as a bool. The static method scans entries in order, reads the
 * first one whose name contains ".XML", and returns that entry's text decoded as GBK and trimmed.
 * In most failure cases it returns an empty string instead. The two methods share no state.
 */
using System;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Windows.Forms;

namespace HWWirelessOptimizationTools
{
    public class UnZipClass
    {
        /// <summary>
        /// Extracts every entry of the zip under targetFolder. False on a zip error.
        /// </summary>
        public bool UnZip(string zipPath, string targetFolder)
        {
            // Exceptions not derived from SharpZipBaseException, such as I/O errors, are not
            // caught here and reach the caller.
            try
            {
                new FastZip().ExtractZip(zipPath, targetFolder, null);
                return true;
            }
            catch (ICSharpCode.SharpZipLib.SharpZipBaseException)
            {
                return false;
            }
        }

        public static string UnZip(string FileToUpZip)
        {
            if (!File.Exists(FileToUpZip))
            {
                return "";
            }
            ZipInputStream ZIPStream = null;
            ZipEntry ZEntry = null;
            MemoryStream entryData = new MemoryStream();
            StreamReader FileReader = null;
            try
            {
                int ZIPStreamRead;
                const int StreamDefualtlength = 1024 * 2;
                byte[] data;
                ZIPStream = new ZipInputStream(File.OpenRead(FileToUpZip));
                while ((ZEntry = ZIPStream.GetNextEntry()) != null)
                {
                    // The match is case-sensitive, so "data.xml" is skipped; only the first
                    // matching entry is read because of the break below.
                    if (ZEntry.Name != String.Empty && ZEntry.Name.Contains(".XML"))
                    {
                        ZIPStreamRead = StreamDefualtlength;
                        data = new byte[StreamDefualtlength];
                        while (true)
                        {
                            // Read returns 0 at the end of the current entry, not the archive; a
                            // 5000-byte entry arrives as 2048, 2048, 904, then 0.
                            ZIPStreamRead = ZIPStream.Read(data, 0, data.Length);
                            if (ZIPStreamRead > 0)
                            {
                                entryData.Write(data, 0, ZIPStreamRead);
                            }
                            else
                            {
                                break;
                            }
                        }
                        // Without rewinding, the reader would start at the end of the buffered
                        // data and return an empty string.
                        entryData.Seek(0, SeekOrigin.Begin);
                        FileReader = new StreamReader(entryData, System.Text.Encoding.GetEncoding("GBK"));
                        break;
                    }
                }
                // FileReader stays null when no entry matched, including for an archive with no
                // entries.
                if (FileReader == null)
                {
                    return "";
                }
                return FileReader.ReadToEnd().Trim();
            }
            catch (ZipException DE)
            {
                MessageBox.Show(DE.Message);
                return "";
            }
            finally
            {
                entryData = null;
                FileReader = null;
                if (ZEntry != null)
                {
                    ZEntry = null;
                }
                if (ZIPStream != null)
                {
                    // Closing here runs on success, on no match and on any exception.
                    ZIPStream.Close();
                    ZIPStream = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
        }
    }
}
