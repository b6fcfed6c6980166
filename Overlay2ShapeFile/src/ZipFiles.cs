/*
 * Builds a zip archive with System.IO.Packaging, copying each named file into a part of the
 * package. The constructor creates or overwrites the archive, AddFile or AddFiles add parts, and
 * Dispose closes the package so its contents are written out.
 */
using System;
using System.Collections.Generic;

using System.IO;


namespace Overlay2ShapeFile
{
    /// <summary>
    /// Create a zip file in the spefied location and add files
    /// Needs a reference to windowsBase
    /// Uses System.IO.Packaging
    /// </summary>
    public class ZipFiles : IDisposable
    {

        private System.IO.Packaging.Package m_zipFile;

        private System.IO.Packaging.CompressionOption m_compressOpt;

        public ZipFiles(string zipfileName, System.IO.Packaging.CompressionOption compressOpt)
        {
            m_zipFile = System.IO.Packaging.Package.Open(zipfileName, FileMode.Create);
            m_compressOpt = compressOpt;
        }

        public bool AddFile(string fileName)
        {
            bool bStatus = false;
            try
            {
                // The part name comes from the file name alone, so a second file with the same
                // name in another folder makes CreatePart throw and AddFile return false.
                Uri partUri = System.IO.Packaging.PackUriHelper.CreatePartUri(new Uri(Path.GetFileName(fileName), UriKind.Relative));
                System.IO.Packaging.PackagePart packagePart = m_zipFile.CreatePart(partUri, "text/plain", m_compressOpt);
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    CopyStream(fileStream, packagePart.GetStream());
                }
                m_zipFile.Flush();
                bStatus = true;
            }
            catch (Exception)
            {
            }
            return bStatus;
        }

        /// <summary>
        /// Stops at the first failure; files added before it stay in the archive.
        /// </summary>
        public bool AddFiles(List<string> fileNames)
        {
            foreach (string fileName in fileNames)
                if (!AddFile(fileName)) return false;

            return true;
        }


        private void CopyStream(System.IO.Stream source, System.IO.Stream target)
        {
            // Copies in 4096-byte blocks until Read returns zero.
            const int bufSize = 0x1000;
            byte[] buf = new byte[bufSize];
            int bytesRead = 0;
            while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
                target.Write(buf, 0, bytesRead);
        }


        public void Dispose()
        {
            if (m_zipFile != null)
            {
                // Setting the field to null makes a second Dispose call do nothing.
                m_zipFile.Close();
                m_zipFile = null;
            }
        }
    }

}
