/*
 * Decompresses a gzip file into a new file in BufferSize chunks, reporting success as a bool
 * instead of throwing.
 */
using System;
using System.IO;
using System.IO.Compression;

public partial class PelbeRix
{
    internal class CompressUtility
    {
        /// <summary>
        /// Chunk size for each read. At 0 the first Read returns 0, so the loop ends at once and an
        /// empty output file is reported as success.
        /// </summary>
        public static int BufferSize = 8192;

        public bool DecompressZipStream(string compressed_file, string deCompressed_file)
        {
            // If either path is empty, the method returns false without touching the disk.
            if (compressed_file.Length > 0 && deCompressed_file.Length > 0)
            {
                try
                {
                    using (FileStream source = new FileStream(compressed_file, FileMode.Open, FileAccess.Read))
                    using (FileStream target = new FileStream(deCompressed_file, FileMode.Create, FileAccess.Write))
                    using (GZipStream zip = new GZipStream(source, CompressionMode.Decompress))
                    {
                        byte[] buffer = new byte[BufferSize];
                        int read;
                        while ((read = zip.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            target.Write(buffer, 0, read);
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                    // Any open, read or format failure ends here. A target file already created is
                    // left on disk with whatever was written to it.
                    return false;
                }
            }
            return false;
        }
    }
}
