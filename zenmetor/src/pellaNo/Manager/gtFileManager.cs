/*
 * Loads files from a disk path, a TextAsset, Resources or asset bundles into a caller-supplied
 * buffer. Every binary path ends in LoadFile(byte[]), which copies the bytes into the manager's
 * primary load buffer and reads an SFileHeader. If the header reports kNotBlFile, the data is
 * passed through unchanged; otherwise the version is checked and the payload is copied or
 * zlib-uncompressed into the caller's buffer. In the text-asset methods, asset bundle copies found
 * through AssetBundleManager take priority over Resources. Because each call takes and frees the
 * primary load buffer, a load started while that buffer is busy throws.
 */
using pellaNo.IO;
using UnityEngine;
using System.IO;

namespace pellaNo.Manager
{
    public static class gtFileManager
    {

        //--------------------------------------------------
        //--------------------------------------------------
        public const int kBlFileHeaderFlags_Compressed = (1 << 0);
        public const string kBlFileHeaderTag = "BLFF";
        public const string kBlUnityFileHeaderTag = "BLUF";

        //--------------------------------------------------
        // load
        //--------------------------------------------------
        public static BlErrorCode LoadFile(string filePath, int dataCode, int version, gtBuffer buffer, bool ignoreError = false)
        {
            // A missing path gives kFileNotFound and a zero-length file gives kEndOfFile, both
            // logged; both checks happen before any buffer is taken.
            if (!File.Exists(filePath))
            {
                return gtLogger.LogError("managers", BlErrorCode.kFileNotFound, filePath );
            }

            // The whole file is read into memory and then handed to the byte-array overload.
            byte[] bytes = File.ReadAllBytes(filePath);

            // unsure file isn't empty
            if (bytes.Length < 1)
            {
                return gtLogger.LogError("managers", BlErrorCode.kEndOfFile, filePath); // file is invalid
            }

            BlErrorCode retCode = LoadFile(bytes, dataCode, version, buffer);

            return retCode;
        }

        //--------------------------------------------------
        // load
        //--------------------------------------------------
        public static BlErrorCode LoadFile(TextAsset textAsset, int dataCode, int version, gtBuffer buffer)
        {
            // Discards the resolved asset for callers that only need the loaded data.
            TextAsset dummyOut = null;
            return LoadFile(textAsset, dataCode, version, buffer, out dummyOut);
        }

        //--------------------------------------------------
        // load
        //--------------------------------------------------
        public static BlErrorCode LoadFile(TextAsset textAsset, int dataCode, int version, gtBuffer buffer, out TextAsset output)
        {
            if (textAsset == null)
            {
                output = null;
                return gtLogger.LogError("managers", BlErrorCode.kFileNotFound, string.Empty);
            }

            // A bundle asset with the same name replaces the passed asset; otherwise the passed
            // asset is used.
            output = AssetBundleManager.LoadFile<TextAsset>(textAsset.name);
            if (output == null)
            {
                output = textAsset;
            }

            // Unity's object truth test also treats a destroyed asset as missing.
            if (!output)
            {
                return gtLogger.LogError("managers", BlErrorCode.kFileNotFound, string.Empty);
            }

            return LoadFile(output.bytes, dataCode, version, buffer);
        }

        //--------------------------------------------------
        // load from raw data
        //--------------------------------------------------
        public static BlErrorCode LoadFile(byte[] data, int dataCode, int version, gtBuffer buffer)
        {
            // Null or empty data is rejected before the primary load buffer is taken, so it stays
            // free.
            if (data == null || data.Length < 1)
            {
                return gtLogger.LogError("managers", BlErrorCode.kEndOfFile, string.Empty); // file is invalid
            }

            // Throws if the buffer is still busy from a load that did not free it.
            gtBuffer tempBuffer = gtBufferManager.GetPrimaryLoadBuffer();
            tempBuffer.AppendData(data);

            // We don't use the bytes last error because we are appending and clear errors on append
            BlErrorCode retCode = BlErrorCode.kSuccess;

            // if the bytes give us an error for some reason, kick and return it
            if (tempBuffer.lastError != BlErrorCode.kSuccess)
            {
                // On an append error, this path calls Unlock rather than EndRead before freeing,
                // since reading never began.
                retCode = tempBuffer.lastError;
                tempBuffer.Unlock();
                gtBufferManager.FreeBuffer(tempBuffer);
                return retCode;
            }

            tempBuffer.BeginRead();
            SFileHeader header = new SFileHeader();
            retCode = header.Read(tempBuffer);
            // Data without the expected header is copied whole (-1) into the caller's buffer and
            // reported as success, so plain text loads unchanged.
            if (retCode == BlErrorCode.kNotBlFile)
            {
                gtBuffer.CopyBuffer(tempBuffer, buffer, -1);
                tempBuffer.EndRead();
                gtBufferManager.FreeBuffer(tempBuffer);

                // just return the binary file as a text file - don't mind the buffer beginning and ending busy - buffer provides that
                return BlErrorCode.kSuccess;
            }


            if (retCode != BlErrorCode.kSuccess)
            {
                tempBuffer.EndRead();
                gtBufferManager.FreeBuffer(tempBuffer);
                return retCode;
            }

            // A version mismatch logs twice, frees the temporary buffer and returns kBadVersion.
            if (header.version != version)
            {
                gtLogger.LogError("managers", "Bad Version");
                tempBuffer.EndRead();
                gtBufferManager.FreeBuffer(tempBuffer);
                return gtLogger.LogError("managers", BlErrorCode.kBadVersion, string.Empty);
            }

            // uncompress and return contents.
            if (gtHelpers.GetBitState(header.fileFlag, kBlFileHeaderFlags_Compressed))
            {
                // Bit 0 of the header flags marks compression; header.fileSize is passed to the
                // zlib decompressor.
                byte[] uncompressedData = blCompression.Uncompress(tempBuffer, header.fileSize, ECompressionType.ZLib);

                if (uncompressedData != null)
                {
                    // The result is appended, so anything already in the caller's buffer stays in
                    // front of the loaded data.
                    buffer.EnsureCapacity(uncompressedData.Length);
                    buffer.AppendData(uncompressedData, 0, uncompressedData.Length);
                }
                else
                {
                    tempBuffer.EndRead();
                    gtBufferManager.FreeBuffer(tempBuffer);
                    return gtLogger.LogError("managers", BlErrorCode.kEndOfFile, string.Empty); // file is invalid
                }

            }
            else
            {
                // An uncompressed payload is copied for exactly header.fileSize bytes after the
                // header.
                buffer.EnsureCapacity(header.fileSize);
                retCode = gtBuffer.CopyBuffer(tempBuffer, buffer, header.fileSize);
                if (retCode != BlErrorCode.kSuccess)
                {
                    tempBuffer.EndRead();
                    gtBufferManager.FreeBuffer(tempBuffer);
                    return retCode;
                }
            }
            // Every exit after the header read calls EndRead and FreeBuffer, so the next load can
            // take the primary buffer.
            tempBuffer.EndRead();
            gtBufferManager.FreeBuffer(tempBuffer);
            return BlErrorCode.kSuccess;
        }


        //--------------------------------------------------
        // load
        //--------------------------------------------------
        public static BlErrorCode LoadFileFromResource(string directory, string fileName, int dataCode, int version, gtBuffer buffer, bool ignoreErrorOutput = false)
        {
            TextAsset dummyOut = null;
            return LoadFileFromResource(directory, fileName, dataCode, version, buffer, out dummyOut, ignoreErrorOutput);
        }

        //--------------------------------------------------
        // load
        //--------------------------------------------------
        public static BlErrorCode LoadFileFromResource(string directory, string fileName, int dataCode, int version, gtBuffer buffer, out TextAsset textAsset, bool ignoreErrorOutput = false)
        {
            textAsset = null;
            string resourcePath = null;

            // A null directory uses the file name alone; for example, "Data" and "levels" give
            // "Data/levels".
            if (directory != null)
            {
                resourcePath = directory + "/" + fileName;
            }
            else
            {
                resourcePath = fileName;
            }

            if (textAsset == null)
            {
                textAsset = (TextAsset)Resources.Load(resourcePath, typeof(TextAsset));
            }


            if (textAsset == null)
            {
                // With ignoreErrorOutput, the missing resource returns kFileNotFound without
                // logging.
                if (ignoreErrorOutput)
                {
                    return BlErrorCode.kFileNotFound;
                }
                return gtLogger.LogError("managers", BlErrorCode.kFileNotFound, resourcePath);
            }

            // Resource bytes go through the same header, version and decompression handling as
            // files on disk.
            return LoadFile(textAsset.bytes, dataCode, version, buffer);
        }

        //--------------------------------------------------
        // AssetBundle
        //--------------------------------------------------
        public static BlErrorCode LoadTextFileFromResource(string directory, string fileName, out TextAsset textAsset)
        {
            string resourcePath = null;

            if (directory != null)
            {
                resourcePath = directory + "/" + fileName;
            }
            else
            {
                resourcePath = fileName;
            }

            // The bundle lookup uses only the file name, while the Resources fallback uses the
            // directory-qualified path.
            textAsset = AssetBundleManager.LoadFile<TextAsset>(fileName);

            if (textAsset == null)
            {
                textAsset = (TextAsset)Resources.Load<TextAsset>(resourcePath);
            }

            if (textAsset == null)
            {
                // Returns kFileNotFound without logging, leaving reporting to the caller.
                return BlErrorCode.kFileNotFound;
            }

            return BlErrorCode.kSuccess;
        }

        //-----------------------------------------------
        // AssetBundle
        //-----------------------------------------------
        public static BlErrorCode LoadAllTextFilesFromResource(string directory, out TextAsset[] textAssets)
        {
            // Loads every TextAsset in the Resources folder, then swaps each one for a bundle
            // asset of the same name when one exists.
            textAssets = (TextAsset[])Resources.LoadAll<TextAsset>(directory);

            if (textAssets == null)
            {
                return BlErrorCode.kFileNotFound;
            }

            for (int i = 0; i < textAssets.Length; ++i)
            {
                TextAsset abTextAsset = AssetBundleManager.LoadFile<TextAsset>(textAssets[i].name);
                if (abTextAsset != null)
                {
                    textAssets[i] = abTextAsset;
                }
            }

            return BlErrorCode.kSuccess;
        }

    }
}
