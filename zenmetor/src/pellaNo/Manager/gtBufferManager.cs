// note: Use:
//      gtBufferManager.Create( primaryBufferSize, secondaryBufferSize, loadBufferCount, true);
//      gtBufferManager.Destroy();
//


using System;
using System.IO;
using UnityEngine;
using pellaNo.Objects;
using pellaNo.Collections;

namespace pellaNo.Manager
{
    //--------------------------------------------------
    // BufferInfo - used to provide the configuration for the buffers
    //--------------------------------------------------
    [Serializable]
    public class BufferInfo
    {
        /// <summary>
        /// Marked HideInInspector, so it does not appear in the Unity inspector.
        /// </summary>
        [HideInInspector]
        public bool showBuffer = false;
        /// <summary>
        /// Passed as the lock flag to the gtBuffer constructor. For the primary buffer, locking
        /// combined with a size at or below 256 makes Create throw.
        /// </summary>
        public bool lockBufferSize = false;
        public int bufferIndex = -1;
        /// <summary>
        /// Negative values are replaced with 1024 by Create. The value is multiplied by 1000 to get
        /// bytes, so 1024 becomes 1,024,000.
        /// </summary>
        public float bufferSize = 1024f; // This is in kb
    }

    //--------------------------------------------------
    // gtBufferManager - Manager for buffers. a pool of buffers that the game can use.
    //--------------------------------------------------
    public static class gtBufferManager
    {
        //--------------------------------------------------
        //--------------------------------------------------
    #region member_variables

        private static gtBuffer primaryLoadBuffer = null;
        /// <summary>
        /// Handed out by GetSerializationBuffer, which clears it on every handout.
        /// </summary>
        private static gtBuffer serializationBuffer;
        /// <summary>
        /// Null before Create and after Destroy. GetBufferFromPool reserves from it and FreeBuffer
        /// releases back to it.
        /// </summary>
        private static gtPool<gtBuffer> bufferPool;
        /// <summary>
        /// Counts pool buffers reserved through GetBufferFromPool and not yet returned through
        /// FreeBuffer.
        /// </summary>
        private static int allocCount = 0;

        /// <summary>
        /// Gates the reserve, free and retrieve warnings; retrieval logging additionally needs a
        /// debug build.
        /// </summary>
        public static bool enableLogging = false;
    #endregion
        //--------------------------------------------------
        // creation
        //--------------------------------------------------
    #region create_methods
        public static void Create(int primaryBufferSize = 2097152, int serializationBufferSize = 1048576, int bufferPoolSize = 3, bool lockPBufferSize = true, bool lockSBufferSize = false)
        {
            // Each buffer is created only if it is null, so a repeated Create keeps existing
            // buffers and ignores new sizes until Destroy runs.
            if (primaryLoadBuffer == null)
            {
                primaryLoadBuffer = new gtBuffer(primaryBufferSize, lockPBufferSize);
            }
            if (serializationBuffer == null)
            {
                serializationBuffer = new gtBuffer(serializationBufferSize, lockSBufferSize);
            }
            if (bufferPool == null)
            {
                bufferPool = new gtPool<gtBuffer>(bufferPoolSize);
            }
        }

        /// <summary>
        /// Sizes here are in kb, whereas the other overload takes byte counts directly.
        /// </summary>
        public static void Create(BufferInfo primaryLoadBufferInfo, BufferInfo serializationBufferInfo, int loadBufferCount)
        {
            // Only negative sizes fall back to 1024; zero passes through and then fails the 256
            // check if locked.
            primaryLoadBufferInfo.bufferSize = primaryLoadBufferInfo.bufferSize < 0 ? 1024f : primaryLoadBufferInfo.bufferSize;
            serializationBufferInfo.bufferSize = serializationBufferInfo.bufferSize < 0 ? 1024f : serializationBufferInfo.bufferSize;

            // A locked primary buffer at or below 256 throws, including exactly 256. The
            // serialization buffer in the same case only logs a warning.
            if (primaryLoadBufferInfo.bufferSize <= 256f && primaryLoadBufferInfo.lockBufferSize)
            {
                throw new gtException("Primary buffer has a locked size and is smaller than 256kb", BlErrorCode.kOutOfMemory);
            }
            if (serializationBufferInfo.bufferSize <= 256f && serializationBufferInfo.lockBufferSize)
            {
                gtLogger.LogWarning("managers", "Serialization buffer has a locked size and is smaller than 256kb");
            }
            if (primaryLoadBuffer == null)
            {
                // The kb value times 1000 is truncated to int, so 2048.5 becomes 2,048,500 bytes.
                primaryLoadBuffer = new gtBuffer(
                    (int)(primaryLoadBufferInfo.bufferSize * 1000f), 
                    primaryLoadBufferInfo.lockBufferSize);
            }
            if (serializationBuffer == null)
            {
                serializationBuffer = new gtBuffer(
                    (int)(serializationBufferInfo.bufferSize * 1000f),
                    serializationBufferInfo.lockBufferSize);
            }
            if (bufferPool == null)
            {
                // A count of zero or below still yields a pool of one buffer.
                if (loadBufferCount > 0)
                {
                    bufferPool = new gtPool<gtBuffer>(loadBufferCount);
                }
                else
                {
                    bufferPool = new gtPool<gtBuffer>(1);
                }
            }
        }

        /// <summary>
        /// Clears both fixed buffers, releases every pool entry and nulls all three, so the next
        /// Create rebuilds them.
        /// </summary>
        public static void Destroy()
        {
            if (primaryLoadBuffer != null)
            {
                primaryLoadBuffer.Clear();
            }
            primaryLoadBuffer = null;

            if (serializationBuffer != null)
            {
                serializationBuffer.Clear();
            }
            serializationBuffer = null;

            if (bufferPool != null)
            {
                bufferPool.ReleaseAll();
            }

            bufferPool = null;
        }
 #endregion
        //--------------------------------------------------
        //--------------------------------------------------
 #region flow_control_methods
        public static bool IsPrimaryBufferBusy()
        {
            // Create must have run; the buffer is read without a null check.
            return primaryLoadBuffer.IsBusy;
        }

        /// <summary>
        /// Throws if the buffer is busy, otherwise locks it and returns it. gtFileManager later
        /// calls Unlock or EndRead and then FreeBuffer, which clears it without pooling.
        /// </summary>
        public static gtBuffer GetPrimaryLoadBuffer()
        {
            if (Debug.isDebugBuild && enableLogging )
            {
                gtLogger.LogWarning("managers", "Retrieving Primary Load Buffer");
            }

            if (primaryLoadBuffer.IsBusy)
            {
                throw new gtException("Primary load buffer busy. Make sure buffer was freed correctly", BlErrorCode.kBadOperation);
            }

            primaryLoadBuffer.Lock();

            return primaryLoadBuffer;
        }

        public static bool IsSerializationBufferBusy()
        {
            return serializationBuffer.IsBusy;
        }

        /// <summary>
        /// Throws if busy. The buffer is locked and then cleared, so earlier contents never reach
        /// the new user.
        /// </summary>
        public static gtBuffer GetSerializationBuffer()
        {
            if (serializationBuffer.IsBusy)
            {
                throw new gtException("Serialization buffer busy. Make sure buffer was freed correctly", BlErrorCode.kBadOperation);
            }

            serializationBuffer.Lock();
            serializationBuffer.Clear();

            return serializationBuffer;
        }

        public static gtBuffer GetBufferFromPool()
        {
            // A missing pool or one with no free slot logs kBadHandle and returns null, so callers
            // must check the result.
            if (bufferPool == null || !bufferPool.CanReserve())
            {
                gtLogger.LogError("managers", BlErrorCode.kBadHandle, String.Empty);
                return null;
            }
            ++allocCount;
            gtBuffer buffer = bufferPool.Reserve();
            if ( enableLogging )
            {
                gtLogger.LogWarning("managers", "Reserving Buffer [{0} reserved]", bufferPool.Count);
            }
            return buffer;
        }
 #endregion
        //--------------------------------------------------
        //--------------------------------------------------
 #region helper_methods
        public static bool SanityCheck()
        {
            return primaryLoadBuffer != null && bufferPool != null;
        }
        /// <summary>
        /// Null buffers log an error. Busy buffers log a warning and return untouched, so the
        /// holder must release the busy state first.
        /// </summary>
        public static void FreeBuffer(gtBuffer buffer)
        {
            if (buffer == null)
            {
                gtLogger.LogError("managers", BlErrorCode.kBadHandle, String.Empty);
                return;
            }

            if (buffer.IsBusy)
            {
                gtLogger.LogWarning("managers", "Buffer is busy and cannot be freed");
                return;
            }

            // Both fixed buffers are cleared here too, but they are never released into the pool.
            buffer.Clear();

            //  Local buffers are defined as being used for file I/O, so they are owned by
            //  this manager and do not live in it's pool.
            if (buffer != primaryLoadBuffer && buffer != serializationBuffer)
            {
                --allocCount;
                bufferPool.Release(buffer);

                if (enableLogging)
                {
                    gtLogger.LogWarning("managers", "Freeing Buffer [{0} remaining]", bufferPool.Count);
                }
            }
        }
 #endregion
    }
}
