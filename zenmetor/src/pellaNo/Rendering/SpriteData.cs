/*
 * Models sprites loaded from binary sprite files and kept in atlases. CreateFromGivenSpriteData
 * takes the raw bytes from a loaded asset bundle, or else from Resources. It has
 * gtFileManager.LoadFile check them into a pooled gtBuffer, and then CreateFromExternalSpriteData
 * reads the fields in a fixed order into an SSpriteInfo. On each of these paths the buffer goes
 * back to the pool once. StoredSprite wraps an SSpriteInfo with an atlas name and a reference
 * count, and SSpriteHeader packs a sprite name and a slot name into one '$'-separated string.
 */
using System;
using UnityEngine;
using pellaNo.Manager;
using pellaNo.Rendering;

namespace pellaNo.Rendering
{
    public class StoredSprite : IComparable<StoredSprite>
    {
        public string atlasName = string.Empty;
        public SSpriteInfo sprite;
        public Vector2 spritePositions;
        public bool persistThroughClear;
        /// <summary>
        /// The count never drops below zero, because RemoveReference does nothing when it is
        /// already zero.
        /// </summary>
        public int numRefs;

        public StoredSprite(SSpriteInfo sprite)
        {
            this.sprite = sprite;
        }

        public void AddReference()
        {
            this.numRefs++;
        }

        public void RemoveReference()
        {
            if (this.numRefs > 0)
            {
                this.numRefs--;
            }
        }

        public void ResetReference()
        {
            this.numRefs = 0;
        }

        public void RemoveSprite()
        {
            // An empty atlas name, or any name without "_ALT", returns before any atlas lookup, so
            // only those atlases are asked to remove the sprite.
            if (atlasName == string.Empty || !atlasName.Contains("_ALT"))
            {
                return;
            }
            
            var atlas = AtlasManager.GetAtlasByName(atlasName);
            if (atlas != null)
            {
                atlas.RemoveStoredSpriteFromAtlas(this);
            }
        }

        /// <summary>
        /// Compares s2's area against this sprite's area, which reverses the order so that sorting
        /// puts the largest first. For example, this at 10x10 (100) against s2 at 4x5 (20) gives
        /// 20.CompareTo(100), which is negative, so this sorts first.
        /// </summary>
        public int CompareTo(StoredSprite s2)
        {
            return (s2.sprite.spriteHeight * s2.sprite.spriteWidth).CompareTo(
                this.sprite.spriteHeight * this.sprite.spriteWidth);
        }
    }


    [Serializable]
    public class SSpriteInfo
    {
        public string name;
        public int hashName;
        public string resourceName;
        public int hashVal;
        public int spriteWidth;
        public int spriteHeight;
        public int x;
        public int y;
        public bool isPacked;
        public AtlasManager.blPixelFormat pixelformat;
        public Vector2[] verts;
        public Vector2[] uvs;
        public byte[] ImageData;
        public int imgDataIndex;

        /// <summary>
        /// These are passed with kBlSpriteFileVersion to gtFileManager.LoadFile when a sprite
        /// file's bytes are checked.
        /// </summary>
        public static readonly int kBlSpriteFileDataCode = gtHelpers.FourCC('B', 'L', 'S', 'P');
        public static readonly int kBlSpriteFileVersion = 5;

        public SSpriteInfo()
        {
            // Both arrays have a fixed length of four, matching the four vertex reads in
            // CreateFromExternalSpriteData and the index 3 used by GetBound.
            verts = new Vector2[4];
            uvs = new Vector2[4];
        }

        public Rect GetBound()
        {
            // Only verts[3] is used. For example, verts[3] = (32, 48) gives Rect(0, -48, 32, 48).
            return new Rect(0f, -this.verts[3].y, this.verts[3].x, this.verts[3].y);
        }

       public static SSpriteInfo CreateFromExternalSpriteData(gtBuffer buffer)
        {
            SSpriteInfo data = new SSpriteInfo();
            // The fields are read in this order: an unused bool, the format, width, height, a
            // hash, four Vector2 vertices, then length-prefixed image bytes. Reordering any read
            // shifts every value after it.
            buffer.ReadBlBool(); //not used anymore
            data.pixelformat = (AtlasManager.blPixelFormat)buffer.ReadInt32();
            data.spriteWidth = buffer.ReadInt32();
            data.spriteHeight = buffer.ReadInt32();
            data.hashVal = buffer.ReadInt32();
            // The hash read from the file only advances the buffer. hashVal is replaced by the
            // hash of the buffer's FileName, so it depends on the name and not on the stored
            // value.
            data.hashVal = gtHelpers.Hash(buffer.FileName);

            data.verts[0] = buffer.ReadVector2();
            data.verts[1] = buffer.ReadVector2();
            data.verts[2] = buffer.ReadVector2();
            data.verts[3] = buffer.ReadVector2();
            // UVs are not stored in the file and start at zero.
            data.uvs[0] = Vector2.zero;
            data.uvs[1] = Vector2.zero;
            data.uvs[2] = Vector2.zero;
            data.uvs[3] = Vector2.zero;

            // Records the buffer position of the length prefix, before the prefix is read.
            data.imgDataIndex = buffer.Index;
            int rawImgDataSz = buffer.ReadInt32();

            if (rawImgDataSz < 0)
            {
                data.ImageData = null;
                // A negative length frees the caller's buffer here and returns null, so the caller
                // must not free it again.
                pellaNo.Manager.gtBufferManager.FreeBuffer(buffer);
                gtLogger.LogError("rendering", "rawImgDataSz was less than Zero during creation of external sprite with hash name {0}", data.hashVal);
                return null;
            }
            data.ImageData = buffer.ReadBytes(rawImgDataSz);
            data.resourceName = buffer.FileName;
            data.name = buffer.FileName;
            
            return data;
        }

        public static SSpriteInfo CreateFromGivenSpriteData(
            string characterType,
            string p_ResourceFolder,
            string p_BundleName,
            string p_ResourceName)
        {
            //reading input values
            byte[] spriteData = null;

            //check to see if we have a bundle
            // use this if we want to load saved assets.
            if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(p_BundleName.ToLower()))
            {
           
                // The bundle name is lowercased for both the check and the load. The bundle asset
                // gets ".bytes" appended, while the Resources path is folder/name with no
                // extension.
                TextAsset textAsset = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>(
                    p_BundleName.ToLower(), p_ResourceName + ".bytes");

                if (textAsset != null)
                {
                    spriteData = textAsset.bytes;
                }
                textAsset = null;
            }
            else //if not do it the old way 
            {
                TextAsset textAsset = Resources.Load<TextAsset>(
                    p_ResourceFolder + "/" + p_ResourceName);
               
                if (textAsset != null)
                {
                    spriteData = textAsset.bytes;
                }
                textAsset = null;
            }

            // A missing asset from either source returns null before any pooled buffer is taken.
            if (spriteData == null)
            {
                return null;
            }

            gtBuffer bufSprite = gtBufferManager.GetBufferFromPool();
            BlErrorCode code = gtFileManager.LoadFile(spriteData, SSpriteInfo.kBlSpriteFileDataCode, SSpriteInfo.kBlSpriteFileVersion, bufSprite);
            // FileName must be set before parsing, because CreateFromExternalSpriteData hashes it
            // into hashVal and copies it into name and resourceName.
            bufSprite.FileName = p_ResourceName;

            // kNotBlFile still goes on to parse the bytes. Any other failure code returns the
            // buffer and gives null.
            if (code != BlErrorCode.kSuccess && code != BlErrorCode.kNotBlFile)
            {
                gtBufferManager.FreeBuffer(bufSprite);
                spriteData = null;
                bufSprite = null;

                return null;
            }

            bufSprite.BeginRead();

            SSpriteInfo data = CreateFromExternalSpriteData(bufSprite);

            // CreateFromExternalSpriteData already returns the buffer to the pool when it fails
            if (data != null)
            {
                // The buffer is freed only on success, because the failure path inside the parser
                // has already freed it.
                gtBufferManager.FreeBuffer(bufSprite);
            }
            spriteData = null;
            bufSprite = null;

            return data;
        }

        public override string ToString()
        {
            return $"[SSpriteInfo] = \"{this.name}\" | {this.hashName}";
        }
    }


    //Used for special sprite slot in inventory. Used to hold costume slot instead of a sprite and code
    //will check if it has this header and if so will figure out which costume to load. Being done this way
    //so we can call the normal sprite loading functions and just have it handle it.
    [Serializable]
    public class SSpriteHeader
    {
        public int spriteWidth;
        public int spriteHeight;
        public int hashValue;
        
        public string spriteName = string.Empty; 
       
        /// <summary>
        /// The colour defaults to white when no colour is given.
        /// </summary>
        public Color spriteColor = Color.white;

        public bool IsEmptyCustomizationSprite
        {
            get
            {
                // All three values must be -1; any other combination counts as a real sprite.
                return this.spriteWidth == -1 &&
                       this.spriteHeight == -1 &&
                       this.hashValue == -1;
            }
        }
        
        //helper to return just the sprite name 
        public string SpriteName
        {
            get
            {
                // For example, "hat$head" gives SpriteName "hat" and SlotName "head". A name
                // without '$' gives the whole string and an empty slot, and any parts after the
                // second are ignored.
                string[] name = this.spriteName.Split('$');
                return name[0];
            }
        }

        //helper to return just the slot name 
        public string SlotName
        {
            get
            {
                string[] name = this.spriteName.Split('$');
                if (name.Length > 1)
                    return name[1];
                else
                    return string.Empty;
            }
        }
    }
}
