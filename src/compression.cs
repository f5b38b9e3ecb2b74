/*
 * Compresses one file to gzip and expands a gzip file back. Compress reads the whole input into
 * one buffer and writes it through a GZipStream, adding ".gzip" to the output name unless it
 * already ends that way. Decompress copies in 4096-byte chunks until a read returns 0. Both create
 * or overwrite the output file, and both close the gzip stream before the file it wraps.
 */
using System;

using System.IO;
using System.IO.Compression;

namespace MelmeFen
{
    /// <summary>
    /// Gzip helpers that pass every exception on to the caller; a failed call may still leave a
    /// missing or partial output file.
    /// </summary>
    public class compression
    {
        //Compress different exstensions files
        public static void Compress(string input, string output)
        {
            FileStream sourceFile = null;
            FileStream destinationFile = null;
            GZipStream compStream = null;
            try
            {
                // "data.txt" becomes "data.txt.gzip", while "data.gzip" is used as given. The test
                // is case-sensitive, so a name ending in ".GZIP" still gets the suffix.
                if (output.EndsWith(".gzip") == true)
                {
                    destinationFile = new FileStream(output, FileMode.Create, FileAccess.Write, FileShare.None);

                    // leaveOpen is true, so closing the gzip stream does not close the file; the
                    // finally closes each stream separately.
                    compStream = new GZipStream(destinationFile, CompressionMode.Compress, true);

                    sourceFile = new FileStream(input, FileMode.Open, FileAccess.Read, FileShare.Read);

                    // The whole input is held in memory at once, so memory use grows with the file
                    // size.
                    byte[] buffer = new byte[sourceFile.Length];

                    sourceFile.Read(buffer, 0, buffer.Length);
                    sourceFile.Close();
                    sourceFile = null;

                    compStream.Write(buffer, 0, buffer.Length);
                }
                else
                {
                    destinationFile = new FileStream(output + ".gzip", FileMode.Create, FileAccess.Write, FileShare.None);

                    compStream = new GZipStream(destinationFile, CompressionMode.Compress, true);

                    sourceFile = new FileStream(input, FileMode.Open, FileAccess.Read, FileShare.Read);

                    byte[] buffer = new byte[sourceFile.Length];

                    sourceFile.Read(buffer, 0, buffer.Length);
                    sourceFile.Close();
                    sourceFile = null;

                    compStream.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The gzip stream closes first, so its last compressed block and footer reach the
                // file before the file itself is closed.
                if (compStream != null) { compStream.Close(); compStream = null; }
                if (destinationFile != null) { destinationFile.Close(); destinationFile = null; }
                if (sourceFile != null) { sourceFile.Close(); sourceFile = null; }
            }
        }

        //Decompress gzip files
        public static void Decompress(string input, string output)
        {
            FileStream sourceFile = null;
            FileStream destinationFile = null;
            GZipStream compStream = null;
            byte[] buffer = new byte[4096];
            int bytesReaded = 0;
            try
            {
                sourceFile = new FileStream(input, FileMode.Open, FileAccess.Read, FileShare.Read);

                destinationFile = new FileStream(output, FileMode.Create, FileAccess.Write, FileShare.None);

                // Same leaveOpen rule as in Compress: sourceFile is closed separately in the
                // finally.
                compStream = new GZipStream(sourceFile, CompressionMode.Decompress, true);
                do
                {
                    // A return of 0 means the compressed data is used up and ends the loop. Fewer
                    // than 4096 bytes may come back before that, so only bytesReaded bytes are
                    // written.
                    bytesReaded = compStream.Read(buffer, 0, 4096);

                    if (bytesReaded != 0)
                    {
                        destinationFile.Write(buffer, 0, bytesReaded);
                    }
                }
                while (bytesReaded != 0);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (compStream != null) { compStream.Close(); compStream = null; }
                if (destinationFile != null) { destinationFile.Close(); destinationFile = null; }
                if (sourceFile != null) { sourceFile.Close(); sourceFile = null; }
            }
        }
    }
}
