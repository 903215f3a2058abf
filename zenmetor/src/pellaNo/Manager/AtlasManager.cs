using System;

using UnityEngine;

using pellaNo;
using pellaNo.Rendering;
using pellaNo.Objects;

namespace pellaNo.Manager
{
	/// <summary>
	/// Texture atlas info.
	/// </summary>
	[Serializable]
	public class TextureAtlasInfo
	{
		/// <summary>
		/// UI stuff.
		/// </summary>
		[HideInInspector]
		public bool showAtlas = false;
		
		/// <summary>
		/// The name of the Texture Atlas
		/// </summary>
		public string atlasName = string.Empty;
		
		/// <summary>
		/// Size of the Texture Atlas
		/// </summary>
		public Vector2 size = new Vector2(1024, 1024);
		
		/// <summary>
		/// Pixel format for the texture atlas
		/// </summary>
		public AtlasManager.blPixelFormat pixelFormat = AtlasManager.blPixelFormat.RGBA_4444;
	}

	/// <summary>
	/// AtlasManager contains a list of texture atlases which may be initialized when the game manager loads.
	/// It also provides a simple interface to the texture atlases so that other systems may 
	/// easily store single images into the atlases to be referenced later.
	/// </summary>
	public static class AtlasManager
	{
		/// <summary>
		/// Stored list of texture atlas info.
		/// </summary>
		private static TextureAtlasInfo[] textureAtlases;
		
		/// <summary>
		/// this determines what atlases we actually load/store at runtime.
		/// </summary>
		private static TextureAtlas[] atlases;
		
		private static TextureAtlas OverflowAtlas;

		/// <summary>
		/// Initializes the AtlasManager atlases
		/// </summary>
		/// <param name="_textureAtlases">The SerializedFields array of texture atlases defined in the inspector</param>
		public static void Initialize(TextureAtlasInfo[] _textureAtlases)
		{		
			textureAtlases = _textureAtlases;
			
			if (Application.isPlaying)
			{
				atlases = new TextureAtlas[textureAtlases.Length];

				for (int i = 0; i < textureAtlases.Length; ++i)
				{
					if (atlases[i] == null && Application.isPlaying)
					{
                        if (gtHelpers.GetIs2xDevice())
                        {
                            atlases[i] = new TextureAtlas(textureAtlases[i].atlasName, textureAtlases[i].size, textureAtlases[i].pixelFormat);
                            atlases[i].Is2xMode = true;
                        }
                        else
                        {
                            atlases[i] = new TextureAtlas(textureAtlases[i].atlasName, textureAtlases[i].size, textureAtlases[i].pixelFormat);
                        }
					}
				}
				
				OverflowAtlas = new TextureAtlas("overflow", textureAtlases[0].size, textureAtlases[0].pixelFormat);
                OverflowAtlas.AtlasName = "overflow";
				StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PreSceneChange, 
				                                                  ClearOverflow, 
				                                                  null);
			}
		}
		
		public static void ClearOverflow(gtEvent fadeOutEvt = null)
		{
			OverflowAtlas.ClearAtlas();
			OverflowAtlas.AtlasName = "overflow";
		}

		public static TextureAtlas GetAtlasByName(string atlasName)
		{
			if (!gtGameManager.instance)
			{
				gtGameManager.CreateGameManager();
			}
			
			if (gtGameManager.instance && atlases != null)
			{
				for (int i = 0; i < atlases.Length; ++i)
				{
					if (atlases[i].AtlasName == atlasName)
					{
						atlases[i].inUse = true;
						return atlases[i];
					}
				}
			}
			
			if( atlasName == "overflow" )
				return OverflowAtlas;
			return null;
		}
		
		public static void AllocateAtlas(string newAtlasName)
		{
			if (!gtGameManager.instance)
			{
				gtGameManager.CreateGameManager();
			}
			
			if (gtGameManager.instance && atlases != null)
			{
				for (int i = 0; i < atlases.Length; ++i)
				{
					if (!atlases[i].inUse)
					{
						atlases[i].inUse = true;
						atlases[i].ClearAtlas();
						atlases[i].AtlasName = newAtlasName;
						return;
					}
				}
			}
		}

		public static void PrintAtlas(string atlasName)
		{
			if (gtGameManager.instance && atlases != null)
			{
				for (int i = 0; i < atlases.Length; ++i)
				{
				}
			}
		}

		public static bool StoreSpriteInOverflow(StoredSprite sprite)
		{
            return OverflowAtlas.StoreNewSprite(sprite) != null;
		}

        public static void AddAtlasRef(string atlasName)
        {
			if (gtGameManager.instance && atlases != null)
			{
				for (int i = 0; i < atlases.Length; ++i)
				{
					if (atlases[i].AtlasName == atlasName)
					{
						atlases[i].atlasRefs++;
						return;
					}
				}
			}
        }

		public static void DeallocateAtlas(string atlasName)
		{
			if ( !gtGameManager.instance )
			{
				gtGameManager.CreateGameManager();
			}
			
			if (gtGameManager.instance && atlases != null)
			{
				for (int i = 0; i < atlases.Length; ++i)
				{
					if (atlases[i].AtlasName == atlasName)
					{
						atlases[i].atlasRefs--;
                        if (atlases[i].atlasRefs == 0)
						    atlases[i].inUse = false;
						return;
					}
				}
			}
		}

		public static bool Exists(string newAtlasName)
		{
			if (!gtGameManager.instance)
			{
				gtGameManager.CreateGameManager();
			}
			
			if (gtGameManager.instance && atlases != null)
			{
				for (int i = 0; i < atlases.Length; ++i)
				{
					if (atlases[i].AtlasName == newAtlasName)
					{
						
						return true;
					}
				}
			}
			
			return false;
		}

		/// <summary>
		/// Retrieves a stored sprite by searching each atlas for a sprite with the specified spriteName
		/// </summary>
		/// <returns>The stored sprite by name.</returns>
		/// <param name="spriteName">the name of the sprite</param>
        public static StoredSprite GetStoredSpriteByName(string spriteName)
        {
            for (int i = 0; i < atlases.Length; ++i)
            {
                if (atlases[i].inUse)
                {
                    StoredSprite sprite = atlases[i].GetStoredSpriteByName(spriteName);
                    if (sprite != null)
                    {
                        return sprite;
                    }
                }
            }
            return OverflowAtlas.GetStoredSpriteByName(spriteName);
        }

		/// <summary>
		/// Clears the named atlas
		/// </summary>
		/// <param name="atlasName">name of the atlas to clear</param>
		public static void ClearAtlas(string atlasName)
		{
			for (int i = 0; i < atlases.Length; ++i)
			{
				if (atlases[i].AtlasName == atlasName)
				{
					atlases[i].inUse = false;
					atlases[i].AtlasName = string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets the texture atlas info found by name.
		/// </summary>
		/// <returns>The atlas info found by name.</returns>
		/// <param name="atlasName">Atlas name to search for.</param>
		public static TextureAtlasInfo GetAtlasInfoByName(string atlasName)
		{
			if (!gtGameManager.instance)
			{
				gtGameManager.CreateGameManager();
			}

			for (int i = 0; i < gtGameManager.instance.textureAtlases.Length; i++)
			{
				if (gtGameManager.instance.textureAtlases[i].atlasName == atlasName)
				{
					return gtGameManager.instance.textureAtlases[i];
				}
			}

			return null;
		}

		public enum blPixelFormat
		{
			RGB_888 = 1,
			RGBA_8888 = 2,
			RGBA_4444 = 5
		}

		/// <summary>
		/// Converts the UnityEngine.TextureFormat to a blPixelFormat
		/// </summary>
		/// <returns>The pix fmt.</returns>
		/// <param name="inputFormat">Input format.</param>
		public static blPixelFormat UnityTexFmtToBLPixFmt(TextureFormat inputFormat)
		{
			switch (inputFormat)
			{
			case TextureFormat.RGB24:
				return AtlasManager.blPixelFormat.RGB_888;
			case TextureFormat.RGBA4444:
				return AtlasManager.blPixelFormat.RGBA_4444;
			case TextureFormat.RGBA32:
				return AtlasManager.blPixelFormat.RGBA_8888;
			default:
				return AtlasManager.blPixelFormat.RGBA_8888;
			}
		}

		/// <summary>
		/// converts blPixelFormat to Unity texture format
		/// </summary>
		/// <returns>The PixFmt to unity texture fmt.</returns>
		/// <param name="inputFormat">Input format.</param>
		public static TextureFormat BLPixFmtToUnityTexFmt(blPixelFormat inputFormat)
		{
			switch (inputFormat)
			{
			case blPixelFormat.RGB_888:
				return TextureFormat.RGB24;
			case blPixelFormat.RGBA_4444:
				return TextureFormat.RGBA4444;
			case blPixelFormat.RGBA_8888:
				return TextureFormat.RGBA32;
			default:
				return TextureFormat.RGBA32;
			}
		}

		/// <summary>
		/// Calculates the image data size.
		/// </summary>
		/// <returns>The image data size.</returns>
		/// <param name="pixFmt">Pix format.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		public static int CalculateImageDataSize(blPixelFormat pixFmt, int width, int height)
		{
			return CalculatePixelRowStride(pixFmt, width) * height;
		}

		/// <summary>
		/// Clears all the atlases.
		/// </summary>
		public static void ClearAtlases()
		{
			for (int i = 0; i < atlases.Length; ++i)
			{
				atlases[i].inUse = false;
				atlases[i].AtlasName = string.Empty;
			}
		}

		/// <summary>
		/// Releases all allocated resources.
		/// </summary>
		public static void Cleanup()
		{
			if (atlases == null || atlases.Length < 1)
			{
				return;
			}
			
			for (int i = 0; i < atlases.Length; ++i)
			{
				if (atlases[i].AtlasMaterial)
				{
					if (atlases[i].AtlasMaterial.mainTexture)
					{
						UnityEngine.Object.DestroyImmediate(atlases[i].AtlasMaterial.mainTexture);
					}
					UnityEngine.Object.DestroyImmediate(atlases[i].AtlasMaterial);
				}
			}

			if (OverflowAtlas != null && OverflowAtlas.AtlasMaterial)
			{
				if (OverflowAtlas.AtlasMaterial.mainTexture)
				{
					UnityEngine.Object.DestroyImmediate(OverflowAtlas.AtlasMaterial.mainTexture);
				}
				UnityEngine.Object.DestroyImmediate(OverflowAtlas.AtlasMaterial);
			}
		}

		/// <summary>
		/// returns a string representation of the pixel format (for debugging purposes...)
		/// </summary>
		/// <returns>The pixel format string.</returns>
		/// <param name="pixelFormat">Pixel format.</param>
		public static string GetPixelFormatString(blPixelFormat pixelFormat)
		{
			switch (pixelFormat)
			{
			case blPixelFormat.RGB_888:
				return "rgb_888";
			case blPixelFormat.RGBA_4444:
				return "rgba_4444";
			case blPixelFormat.RGBA_8888:
				return "rgba_8888";
			default:
				return "invalid";
			}
		}

		/// <summary>
		/// Converts from a bl pixel format to number of bits per pixel
		/// </summary>
		/// <returns>The bits per pixel.</returns>
		/// <param name="pixFmt">Pix format.</param>
		private static int CalculateBitsPerPixel(blPixelFormat pixFmt)
		{
			switch (pixFmt)
			{
			case blPixelFormat.RGBA_4444:
				return 16;
			case blPixelFormat.RGB_888:
				return 24;
			case blPixelFormat.RGBA_8888:
				return 32;
			default:
				return 0;
			}
		}

		/// <summary>
		/// aligns an offset (in bytes) to the nearest word
		/// </summary>
		/// <returns>The al offset aligned.</returns>
		/// <param name="currOffsetInBytes">Curr offset in bytes.</param>
		private static int BlWordAlignOffset(int currOffsetInBytes)
		{
			return (currOffsetInBytes + 3) & (-4);
		}

		/// <summary>
		/// Calculates the pixel row stride given a pixel format and image width
		/// </summary>
		/// <returns>The pixel row stride.</returns>
		/// <param name="pixFmt">Pix format.</param>
		/// <param name="width">Width.</param>
		private static int CalculatePixelRowStride(blPixelFormat pixFmt, int width)
		{
			int rowSizeInBits = CalculateBitsPerPixel(pixFmt) * width;
			int rowSizeInBytes = rowSizeInBits / 8;
			
			return BlWordAlignOffset(rowSizeInBytes);
		}
	}
}
