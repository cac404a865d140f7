// Stand-in for Quatevia.Outils.ZipLib, which can't be had here: hands on to System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Quatevia.Outils.ZipLib
{
    public class QuateviaZipNetLib
    {
        public string OutputFolder { get; set; }
        public string ZipFileName { get; set; }

        /// <summary>
        /// Extracts ZipFileName into OutputFolder, created when missing.
        /// </summary>
        public void Unzip()
        {
            Directory.CreateDirectory(OutputFolder);
            using (ZipArchive zip = ZipFile.OpenRead(ZipFileName))
            {
                foreach (ZipArchiveEntry entree in zip.Entries)
                {
                    string cible = Path.Combine(OutputFolder, entree.FullName);
                    if (string.IsNullOrEmpty(entree.Name))
                    {
                        Directory.CreateDirectory(cible);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(cible));
                    entree.ExtractToFile(cible, true);
                }
            }
        }
    }
}
