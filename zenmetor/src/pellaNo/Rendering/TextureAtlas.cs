using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

#if UNITY_WP8 && !UNITY_EDITOR && !UNITY_WEBPLAYER
using Windows.Storage;
#else
#endif
using pellaNo.Manager;
using pellaNo.Rendering;
using UnityEngine;

namespace pellaNo.Rendering
{
	public class TextureAtlas
	{
		/*****************************************************
		 * class members
		 *****************************************************/
		#region class members
		public Material atlasMaterial;			// material for the atlas (keep this public to save string compares).
		AtlasManager.blPixelFormat pixFmt;		// pixel format of the texture
		bool atlasIsFull = false;
		string name;					// name of atlas
		Vector2 size;					// desired atlas size
		Texture2D atlasTexture;			// (if allocated) the texture that holds the atlas

		[DllImport ("AtlasWriter", EntryPoint = "AddSpriteToNativeTexture")]  
		private static extern bool AddSpriteToNativeTexture (IntPtr nativePtr, float x, float y, int w, int h, int pixFmt, int sz, byte[] textureData);

		[DllImport ("AtlasWriter", EntryPoint = "GetTexturePointer")]  
		private static extern int GetTexturePointer();

		[DllImport ("AtlasWriter", EntryPoint = "GetRenderingDevice")]  
		private static extern int GetRenderingDevice();


		bool is2xMode = false;

		public bool inUse = false;
		//keeping track of if this atlas has been used since the last clean up
		//this can help determine which atlases should be unloaded when going into the next scene

		public int atlasRefs = 0;		// how many times is this atlas used by the current scene (clean up and reset OnNewLevelLoaded)

		int mWidth;						// width of the packing area
		int mHeight;					// height of the packing area
		int mPackedWidth;				// right-most edge of the packed sprites
		int mPackedHeight;				// bottom-most edge of the packed sprites
		IntegerRectangle mOutsideRectangle;	// rectangle just outside the packing area

		#endregion
		#region constructors
		/*****************************************************************
		* Constructor - create new (empty) Texture ready to receive sprites
		* dimensions should be POW2 for auto-mipmapping to be possible
		*
		* \param: size - size of new texture atlas. (should always be pow 2 and square.)
		*****************************************************************/
		public TextureAtlas(string _name, Vector2 _size, AtlasManager.blPixelFormat _pixFmt, TextAsset newData = null)
		{
			name = _name;
			size = _size;

			pixFmt = _pixFmt;
			atlasMaterial = new Material(Shader.Find("Custom/Transparent Vertex Colour"));
			if (newData == null)
			{
				if (gtHelpers.GetIs2xDevice())
				{
					Vector2 newSize = new Vector2(size.x * 2, size.y * 2);
					if (newSize.x > 4096 || newSize.y > 4096)
					{
						gtLogger.LogWarning("Size of 2x texture is greater than 4096. This is not supported. Make sure the texture size for 1x devices is no greater than 2048 to prevent the texture being too large when it's size is doubled.");
					}
					else
					{
						size = newSize;
					}
				}

				atlasTexture = new Texture2D((int)size.x, (int)size.y, AtlasManager.BLPixFmtToUnityTexFmt(pixFmt), false);
				atlasTexture.Apply(false, true);
				atlasTexture.name = AtlasName;
				
				atlasMaterial.mainTexture = atlasTexture;

				RectanglePacker((int)size.x, (int)size.y, 0);
				if (StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
				{
					StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PreSceneChange, CloseScene, null, true);
				}
			}
		}
			
		#endregion
		#region accessors
		public string AtlasName
		{
			get { return name; }
			set { name = value; }
		}

		public Vector2 AtlasSize
		{
			set { size = value; }
			get { return size; }
		}

		public Material AtlasMaterial
		{
			set { atlasMaterial = value; }
			get { return atlasMaterial; }
		}

		public bool AtlasIsFull
		{
			get { return atlasIsFull; }
			set { atlasIsFull = value; }
		}
		#endregion
		
		Dictionary<int, SpriteCoordinates> writtenCoords = new Dictionary<int, SpriteCoordinates>();
		Dictionary<int, StoredSprite> storedSprites = new Dictionary<int, StoredSprite>();
		Dictionary<int, StoredSprite> queuedSprites = new Dictionary<int, StoredSprite>();
		List<int> bfSprites = new List<int>();

		bool useVillPackMethod  = true;
		public bool ForceVillPackMethod = true;

		int mPadding = 8;
		List<SSpriteInfo> mInsertList = new List<SSpriteInfo>();
		List<SSpriteInfo> mInsertedSprites = new List<SSpriteInfo>();
		List<IntegerRectangle> mFreeAreas = new List<IntegerRectangle>();

		public bool Is2xMode
		{
			get { return is2xMode; }
			set { is2xMode = value; }
		}

		public void QueueNewSprite(StoredSprite newStoredSprite)
		{
			if (newStoredSprite.sprite.pixelformat != pixFmt)
			{
				gtLogger.LogError("rendering", "Adding sprite " + newStoredSprite.sprite.name
				                  + " to atlas " + AtlasName + " failed. Different pixel formats detected. (" 
				                  + newStoredSprite.sprite.pixelformat + " vs " + pixFmt + ")");
				return;
			}

			if (storedSprites.ContainsKey(newStoredSprite.sprite.hashVal))
			{
				return;
			}
			else if (!queuedSprites.ContainsKey(newStoredSprite.sprite.hashVal))
			{
				queuedSprites.Add(newStoredSprite.sprite.hashVal, newStoredSprite);
			}
		}

	    public IEnumerator StoreQueuedSprites()
	    {
			List<StoredSprite>spritesQueued = new List<StoredSprite>();
			spritesQueued.AddRange(queuedSprites.Values);
			spritesQueued.Sort((x, y)=>{
				int xVal = x.sprite.spriteWidth * x.sprite.spriteHeight;
				return (y.sprite.spriteWidth * y.sprite.spriteHeight).CompareTo(xVal);
			});
			
			queuedSprites.Clear();

			float TimeStartCo = Time.realtimeSinceStartup;
			float AllowedTime = 0.05f;

			for(int i = 0; i < spritesQueued.Count; i++)
			{
				if((Time.realtimeSinceStartup - TimeStartCo) > AllowedTime)
				{
					yield return null;
					TimeStartCo = Time.realtimeSinceStartup;
				}

				if (AtlasManager.GetStoredSpriteByName(spritesQueued[i].sprite.name) != null)
				{
					continue;
				}
				if (AddSpriteToVillAtlas(spritesQueued[i].sprite))
				{
					storedSprites.Add(spritesQueued[i].sprite.hashVal, spritesQueued[i]);
					spritesQueued[i].atlasName = name;
				}
				else if (!storedSprites.ContainsKey(spritesQueued[i].sprite.hashVal) && AddSpriteToAtlas(spritesQueued[i].sprite))
				{
					storedSprites.Add(spritesQueued[i].sprite.hashVal, spritesQueued[i]);
					bfSprites.Add(spritesQueued[i].sprite.hashVal);
					spritesQueued[i].atlasName = name;
				}
				else if (AtlasManager.StoreSpriteInOverflow(spritesQueued[i]))
				{
				}
			}
	    }
	    
	    public StoredSprite StoreNewSprite(StoredSprite newStoredSprite)
	    {
			if (newStoredSprite.sprite.pixelformat != pixFmt)
			{
				gtLogger.LogError("rendering", "Adding sprite " + newStoredSprite.sprite.name
				                  + " to atlas " + AtlasName + " failed. Different pixel formats detected. (" 
				                  + newStoredSprite.sprite.pixelformat + " vs " + pixFmt + ")");
				return null;
			}

			if (storedSprites.ContainsKey(newStoredSprite.sprite.hashVal))
			{
				return storedSprites[newStoredSprite.sprite.hashVal];
			}

			if (AddSpriteToVillAtlas(newStoredSprite.sprite))
			{
				storedSprites.Add(newStoredSprite.sprite.hashVal, newStoredSprite);
			}
			if (!storedSprites.ContainsKey(newStoredSprite.sprite.hashVal) && AddSpriteToAtlas(newStoredSprite.sprite))
			{
				storedSprites.Add(newStoredSprite.sprite.hashVal, newStoredSprite);
				bfSprites.Add(newStoredSprite.sprite.hashVal);
			}
			
			if (storedSprites.ContainsKey(newStoredSprite.sprite.hashVal))
			{
				storedSprites[newStoredSprite.sprite.hashVal].atlasName = name;
				return storedSprites[newStoredSprite.sprite.hashVal];
			}

			return null;
		}

		private bool AddSpriteToAtlas(ref SpriteCoordinates spriteCoord, ref SSpriteInfo sprite)
		{

			bool success = AddSpriteToNativeTexture(atlasTexture.GetNativeTexturePtr(), spriteCoord.x, spriteCoord.y, spriteCoord.w, spriteCoord.h, (int)pixFmt, sprite.ImageData.Length, sprite.ImageData);

			if (success)
			{
				GL.IssuePluginEvent(1);
			}
			else
			{
				return false;
			}

			SetSpriteUVsToCoordinates(spriteCoord, sprite);
			writtenCoords.Add(sprite.hashVal, spriteCoord);
			mInsertedSprites.Add(sprite);
			IntegerRectangle shrinkRect = allocateRectangle(spriteCoord.x, spriteCoord.y, spriteCoord.w, spriteCoord.h);
			List<IntegerRectangle> generatedAreas = new List<IntegerRectangle>();
			generateNewFreeAreas(shrinkRect, mFreeAreas, ref generatedAreas);
			mFreeAreas = generatedAreas;
			
			if (shrinkRect.right > mPackedWidth) mPackedWidth = shrinkRect.right;
			if (shrinkRect.bottom > mPackedHeight) mPackedHeight = shrinkRect.bottom;

			sprite.isPacked = true;
			return true;
		}

		public SSpriteInfo[] GetAllSprites()
		{
			List<SSpriteInfo> allSprites = new List<SSpriteInfo>();

			foreach(int spriteID in storedSprites.Keys)
            {
				allSprites.Add(storedSprites[spriteID].sprite);
            }

			return allSprites.ToArray();
		}

		public SSpriteInfo GetSpriteByName(string spriteName)
		{
			int spriteNameHash = gtHelpers.Hash(spriteName);
			if (storedSprites.ContainsKey(spriteNameHash))
			{
				return storedSprites[spriteNameHash].sprite;
			}
			return null;
		}

		public StoredSprite GetStoredSpriteByName(string spriteName)
		{
			int spriteNameHash = gtHelpers.Hash(spriteName);
			if (storedSprites.ContainsKey(spriteNameHash))
			{
				return storedSprites[spriteNameHash];
			}
			return null;
		}

		public SSpriteInfo GetSpriteByName(int nameHash)
		{
			if (storedSprites.ContainsKey(nameHash))
			{
				return storedSprites[nameHash].sprite;
			}
			return null;
		}

		public List<string> GetSpritesInAtlasByName()
		{
			List<string> spriteNames = new List<string>();

			foreach (StoredSprite sprite in storedSprites.Values)
			{
				spriteNames.Add(sprite.sprite.name);
			}

			return spriteNames;
		}

		public bool GetIsAtlasFull()
		{
			return atlasIsFull;
		}

		public int RemoveUnusedAssets()
		{

			int numSpritesRemoved = 0;
			List<int>keysList = new List<int>(storedSprites.Keys);
			int count = keysList.Count;
			for (int i = 0; i < count; i++)
			{
				if (storedSprites[keysList[i]].numRefs == 0)
				{
					RemoveStoredSpriteFromAtlas(storedSprites[keysList[i]]);
					numSpritesRemoved++;
				}
			}
			return numSpritesRemoved;
		}

		public int RemovePreSceneAssets()
		{
			int numSpritesRemoved = 0;
			List<int> keysList = new List<int>(storedSprites.Keys);
			for (int i = 0; i < keysList.Count; i++)
			{
				StoredSprite stSprite = storedSprites[keysList[i]];
				if (stSprite.numRefs == 0)
				{
					RemoveStoredSpriteFromAtlas(storedSprites[keysList[i]]);
					numSpritesRemoved++;
				}
			}

			return numSpritesRemoved;
		}

		public void RemoveStoredSpriteFromAtlas(StoredSprite storedSprite)
		{
			if (storedSprites.ContainsKey(storedSprite.sprite.hashVal))
			{
				removeSpriteFromAtlas(storedSprite.sprite);
				storedSprites.Remove(storedSprite.sprite.hashVal);
				storedSprite = null;
			}				
		}

		public void ClearAtlas(bool forceFullClear)
		{
		}

		private void removeSpriteFromAtlas(SSpriteInfo sprite)
		{

			if (mInsertedSprites.Contains(sprite))
			{
				mInsertedSprites.Remove(sprite);
			}

			mFreeAreas.Add(allocateRectangle(writtenCoords[sprite.hashVal].x, writtenCoords[sprite.hashVal].y, writtenCoords[sprite.hashVal].w, writtenCoords[sprite.hashVal].h));
			writtenCoords.Remove(sprite.hashVal);
		}

		/// <summary>
		/// Try and find some room for the sprite. The first place tried is 0,0.
		/// If the Space is not immediately available, the algorithm continues to try and find 
		/// the lowest placement possible for the new sprite.
		/// </summary>
		public bool FindSpaceInAtlas(ref SpriteCoordinates destSpriteCoords)
		{
			SpriteCoordinates spriteCoord = destSpriteCoords;
			int spriteWidth = destSpriteCoords.w;
			int spriteHeight = destSpriteCoords.h;
			uint imgHash = destSpriteCoords.imgDataHash;
			if (spriteWidth == 0 && spriteHeight == 0)
			{
				return false;
			}
			int gap = 3;
			bool foundGoodSpot = false;
			

			// try 0,0 first. Typically this will only work if there is nothing in the atlas.
			if (!foundGoodSpot)
			{
				spriteCoord.x = 0;
				spriteCoord.y = 0;
				foundGoodSpot = CanPlaceSprite(spriteCoord, gap);
			}

			// else see if the image matches to the top right of any existing placed image (most tending to lowest x,y coords)
			if (!foundGoodSpot)
			{
				// find the lowest most sprites in the atlas one at a time and try to see
				// if a sprite can fit next to the existing sprites
				int newTex_x = atlasTexture.width + 1;
				int newTex_y = atlasTexture.height + 1;
				bool foundSpot = false;

				List<int> mStoredSpriteKeys = new List<int>(storedSprites.Keys);

				for (int i = mStoredSpriteKeys.Count - 1; i >= 0; i--)
				{
					SpriteCoordinates writtenCoord = writtenCoords[mStoredSpriteKeys[i]];
					spriteCoord.x = writtenCoord.x + writtenCoord.w + gap;
					spriteCoord.y = writtenCoord.y + gap;

					//check if the sprite is inside our current bound
					if ((spriteCoord.x + spriteCoord.y) < (newTex_x + newTex_y) && CanPlaceSprite(spriteCoord, gap))
					{
						foundSpot = true;
						newTex_x = spriteCoord.x;
						newTex_y = spriteCoord.y;
					}
					else
					{
						spriteCoord.x = writtenCoord.x + gap;
						spriteCoord.y = writtenCoord.y + writtenCoord.h + gap;
						if ((spriteCoord.x + spriteCoord.y) < (newTex_x + newTex_y) && CanPlaceSprite(spriteCoord, gap))
						{
							foundSpot = true;
							newTex_x = spriteCoord.x;
							newTex_y = spriteCoord.y;
						}
						else
						{
							// check to the left of the current sprite
							spriteCoord.x = writtenCoord.x - spriteCoord.w - gap;
							spriteCoord.y = writtenCoord.y + gap;
							if ((spriteCoord.x + spriteCoord.y) < (newTex_x + newTex_y) && CanPlaceSprite(spriteCoord, gap))
							{
								foundSpot = true;
								newTex_x = spriteCoord.x;
								newTex_y = spriteCoord.y;
							}
							else
							{
								// check to the bottom of the current sprite
								spriteCoord.x = writtenCoord.x;
								spriteCoord.y = writtenCoord.y - writtenCoord.h - spriteCoord.h - gap;
								if ((spriteCoord.x + spriteCoord.y) < (newTex_x + newTex_y) && CanPlaceSprite(spriteCoord, gap))
								{
									foundSpot = true;
									newTex_x = spriteCoord.x;
									newTex_y = spriteCoord.y;
								}
								else
								{
									// check diagonally past the far corner of the current sprite
									spriteCoord.x = writtenCoord.x + writtenCoord.w + spriteCoord.w + gap;
									spriteCoord.y = writtenCoord.y + writtenCoord.h + spriteCoord.h + gap;
									if ((spriteCoord.x + spriteCoord.y) < (newTex_x + newTex_y) && CanPlaceSprite(spriteCoord, gap))
									{
										foundSpot = true;
										newTex_x = spriteCoord.x;
										newTex_y = spriteCoord.y;
									}
									else
									{
									}
								}
							}
						}
					}
				}
				foundGoodSpot = foundSpot;
				spriteCoord.x = newTex_x;
				spriteCoord.y = newTex_y;
			}

			// else see if it can go at the top-right.
			if (!foundGoodSpot)
			{
				spriteCoord.x = atlasTexture.width - spriteCoord.w - 1;
				spriteCoord.y = 0;
				foundGoodSpot = CanPlaceSprite(spriteCoord, gap); ;
			}

			// no room left - flag the atlas as full.
			if (!foundGoodSpot)
			{
				gtLogger.LogError("rendering", "NOT ENOUGH ROOM IN TEXTURE ATLAS");
				destSpriteCoords = null;
				if (!atlasIsFull)
				{
					atlasIsFull = true;
				}
				
				return false;
			}
			destSpriteCoords.imgDataHash = imgHash;
			return true;
		}

		/// <summary>
		/// Add a single sprite to the atlas. This can be slow and is designed for sprites loaded at runtime.
		/// </summary>

		private bool AddSpriteToAtlas(SSpriteInfo sprite)
		{
			if (sprite.pixelformat != pixFmt)
			{
				gtLogger.LogError("rendering", "Adding sprite " + sprite.name + " to atlas " + AtlasName
				                  + " failed. Different pixel formats detected. (" 
				                  + sprite.pixelformat + " vs " + pixFmt + ")");
				return false;
			}

			SpriteCoordinates spriteCoord = new SpriteCoordinates(0, 0, sprite);

			bool success = FindSpaceInAtlas(ref spriteCoord);
			if (spriteCoord != null)
			{
				if (success)
				{
					if (AddSpriteToAtlas(ref spriteCoord, ref sprite))
					{
						return true;
					}
					return false;
				}
				return false;
			}

			return false;
		}

		/// <summary>
		/// Determines whether this instance can place sprite the specified coordinates and sprite with border area of gap pixels.
		/// </summary>
		private bool CanPlaceSprite(SpriteCoordinates sCoords, int gap)
		{
			if (sCoords.x + sCoords.w >= atlasTexture.width || sCoords.y + sCoords.h >= atlasTexture.height || sCoords.x < 0 || sCoords.y < 0)
			{
				return false;
			}
			SpriteCoordinates tmpCoords;
			CalcAlphaRegion(sCoords, gap, out tmpCoords);
			List<int> mStoredSpriteKeys = new List<int>(storedSprites.Keys);
			for (int i = mStoredSpriteKeys.Count - 1; i >= 0; i--)
			{
				SpriteCoordinates tCoords = writtenCoords[mStoredSpriteKeys[i]];
				
				if((tmpCoords.x < tCoords.x + tCoords.w)
				   && (tmpCoords.x + tmpCoords.w > tCoords.x)
				   && (tmpCoords.y < tCoords.y + tCoords.h)
				   && (tmpCoords.y + tmpCoords.h > tCoords.y)) return false;
			}
            return true;
        }

		/// <summary>
		/// Calculates the alpha region. The alpha region is a blank space around the sprite to prevent
		/// vertex color renders of the sprite from sampling from the sprites next to the current on.
		/// </summary>
		/// <param name="sCoords">S coordinates.</param>
		/// <param name="gap">Gap.</param>
		/// <param name="alphaCoords">Alpha coordinates set to a blank vector 2s.</param>
		private void CalcAlphaRegion(SpriteCoordinates sCoords, int gap, out SpriteCoordinates alphaCoords)
		{
			alphaCoords = new SpriteCoordinates(0, 0, sCoords.w + (gap * 2), sCoords.h + (gap * 2), 0);
			if (sCoords.x > gap)
			{
				alphaCoords.x = sCoords.x - gap;
			}
			else
			{
				alphaCoords.x = 0;
				alphaCoords.w = alphaCoords.w - (gap - sCoords.x);
			}
			
			if (sCoords.y > gap)
			{
				alphaCoords.y = sCoords.y - gap;
			}
			else
			{
				alphaCoords.y = 0;
				alphaCoords.h = alphaCoords.h - (gap - sCoords.y);
			}
			
			if (alphaCoords.x + alphaCoords.w > atlasTexture.width)
			{
				alphaCoords.w = atlasTexture.width - alphaCoords.x;
			}
			if (alphaCoords.y + alphaCoords.h > atlasTexture.height)
			{
				alphaCoords.h = atlasTexture.height - alphaCoords.y;
			}
		}

		#region villPackMethod
		#region Properties
		public int rectangleCount
		{
			get { return mInsertedSprites.Count; }
		}

		public int packedWidth
		{
			get { return mPackedWidth; }
		}

		public int packedHeight
		{
			get { return mPackedHeight; }
		}

		public int padding
		{
			get { return mPadding; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Sets up the rectangle packer.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="padding">Padding.</param>
		public void RectanglePacker(int width, int height, int padding=0)
		{
			this.mOutsideRectangle = new IntegerRectangle(width + 1, height + 1, 0, 0);
			this.reset(width, height, padding);
		}

		/// <summary>
		/// Resets the rectangle packer to the passed in dimensions.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="padding">Padding.</param>
		public void reset(int width, int height, int padding = 0)
		{
			while (mInsertedSprites.Count > 0)
			{
				mInsertedSprites[0].isPacked = false;
				mInsertedSprites.RemoveAt(0);
			}
			mFreeAreas.Clear();
			this.mWidth = width;
			this.mHeight = height;
			this.mPackedWidth = 0;
			this.mPackedHeight = 0;
			mFreeAreas.Add(this.allocateRectangle(0, 0, this.mWidth, this.mHeight));
			mInsertList.Clear();
			this.mPadding = padding;
		}

		/// <summary>
		/// Adds a Sprite to the packed atlas
		/// </summary>
		/// <param name="sprite">Sprite.</param>
		private bool AddSpriteToVillAtlas(SSpriteInfo sprite)
		{
			mInsertList.Add(sprite);
			this.packRectangles();
			return sprite.isPacked;
		}

		/// <summary>
		/// Pack all rectangles added.
		/// </summary>
		public int packRectangles()
		{
			int freeAreaIndex;

			while (this.mInsertList.Count > 0)
			{
				SSpriteInfo size = this.mInsertList[0];
				mInsertList.RemoveAt(0);
				int rectWidth = size.spriteWidth;
				int rectHeight = size.spriteHeight;

				freeAreaIndex = this.getFreeAreaIndex(rectWidth, rectHeight);

				if (freeAreaIndex >= 0)
				{
					IntegerRectangle freeArea = this.mFreeAreas[freeAreaIndex];
					IntegerRectangle shrinkRect = this.allocateRectangle(freeArea.x, freeArea.y, rectWidth, rectHeight);
					
					SpriteCoordinates sCoords = new SpriteCoordinates(freeArea.x, freeArea.y, size);

					AddSpriteToAtlas(ref sCoords, ref size);
				}
				else
				{
				}
			}
			return this.rectangleCount;
		}

		/// <summary>
		/// Filter sub area rectangles.
		/// </summary>
		/// <param name="areas">Areas.</param>
		private void filterSelfSubAreas(List<IntegerRectangle> areas)
		{
			for (int i = areas.Count - 1; i >= 0; i--)
			{
				IntegerRectangle a = areas[i];
				for (int j = areas.Count - 1; j >= 0; j--)
				{
					if (i != j)
					{
						IntegerRectangle b = areas[j];
						if (a.x >= b.x && a.y >= b.y && a.right <= b.right && a.bottom <= b.bottom)
						{
							areas.RemoveAt(i);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// rectangle intersect, produce areas.
		/// </summary>
		private void generateNewFreeAreas(IntegerRectangle target, List<IntegerRectangle> areas, ref List<IntegerRectangle> results)
		{
			// assume TT is target rectangle, +++ is the area we are looking for.
			// TTT
			// TTT ++
			// TTT ++

			int tl_x = target.x;
			int tl_y = target.y;
			int br_x = target.right + 1 + this.mPadding;
			int br_y = target.bottom + 1 + this.mPadding;
			IntegerRectangle bigTarget = null;

			if (this.mPadding == 0)
			{
				bigTarget = target;
			}

			for (int i = areas.Count - 1; i >= 0; i--)
			{
				IntegerRectangle area = areas[i];

				if (tl_x < area.right && br_x > area.x && tl_y < area.bottom && br_y > area.y)
				{
					if (bigTarget == null)
					{
						bigTarget = allocateRectangle(target.x, target.y, target.width + this.mPadding, target.height + this.mPadding);
					}
					generateDividedAreas(bigTarget, area, ref results);
				}
				else
				{
					results.Add(area);
				}
			}
			filterSelfSubAreas(results);
		}

		/// <summary>
		/// Generates the divided areas.
		/// </summary>
		/// <param name="divider">Divider.</param>
		/// <param name="area">Area box.</param>
		/// <param name="results">Aggregate data collections for results</param>

		private void generateDividedAreas(IntegerRectangle divider, IntegerRectangle area, ref List<IntegerRectangle> results)
		{
			// assume + is divider, . is area, conners are: 1, 2, 3, 4
			// .........
			// .  1++2 .
			// .  +++++
			// .  3++4 .
			// .........

			int count = 0;
			// 2
			int rightWidth = area.right - divider.right;
			if (rightWidth > 0)
			{
				results.Add(allocateRectangle(divider.right, area.y, rightWidth, area.height));
				count++;
			}

			// 1
			int leftWidth = divider.x - area.x;
			if (leftWidth > 0)
			{
				results.Add(allocateRectangle(area.x, area.y, leftWidth, area.height));
				count++;
			}

			// 4
			int bottomHeight = area.bottom - divider.bottom;
			if (bottomHeight > 0)
			{
				results.Add(allocateRectangle(area.x, divider.bottom, area.width, bottomHeight));
				count++;
			}

			// 3
			int topHeight = divider.y - area.y;
			if (topHeight > 0)
			{
				results.Add(allocateRectangle(area.x, area.y, area.width, topHeight));
				count++;
			}

			// +
			if (count == 0)
			{
				if (divider.width < area.width || divider.height < area.height)
				{
					results.Add(area);
				}
			}
		}

		/// <summary>
		/// Search the free area that fit the rectangle best.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		private int getFreeAreaIndex(int width, int height)
		{
			IntegerRectangle finalRect = this.mOutsideRectangle;
			int finalIndex = -1;
			int paddedWidth = width + this.mPadding;
			int paddedHeight = height + this.mPadding;

			int toStore = this.mFreeAreas.Count;
			for (int i = toStore - 1; i >= 0; i--)
			{
				IntegerRectangle rect = this.mFreeAreas[i];

				if (rect.x < this.mPackedWidth || rect.y < this.mPackedHeight)
				{
					// Rectangle is not larger than area.
					if (rect.x < finalRect.x && paddedWidth <= rect.width && paddedHeight <= rect.height)
					{
						finalIndex = i;
						// Exactly fit.
						if ((paddedWidth == rect.width && rect.width <= rect.height && rect.right < this.mWidth) ||
							(paddedHeight == rect.height && rect.height <= rect.width))
						{
							break;
						}
						finalRect = rect;  // find a smaller one.
					}
				}
				else
				{
					if (rect.x < finalRect.x && width <= rect.width && height <= rect.height)
					{
						finalIndex = i;
						// Exactly fit.
						if ((width == rect.width && rect.width <= rect.height && rect.right < this.mWidth) ||
							(height == rect.height && rect.height <= rect.width))
						{
							break;
						}
						finalRect = rect;  // find a smaller one.
					}
				}
			}

			return finalIndex;
		}

		private IntegerRectangle allocateRectangle(int x, int y, int width, int height)
		{
			return new IntegerRectangle(x, y, width, height);
		}

		private SortableSize allocateSize(int width, int height, int id)
		{
			return new SortableSize(width, height, id);
		}

		private bool repackAtlas()
		{
			int numRemovedSprites = RemoveUnusedAssets();
			if (numRemovedSprites > 0)
			{
				writtenCoords.Clear();
				reset(atlasTexture.width, atlasTexture.height);

				List<StoredSprite> reInsertList = new List<StoredSprite>(storedSprites.Values);
				reInsertList.Sort();

				for (int i = 0; i < reInsertList.Count; i++)
				{
					reInsertList[i].sprite.isPacked = false;
					mInsertList.Add(reInsertList[i].sprite);
				}

				packRectangles();

				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion
		/// <summary>
		/// Rectangle area for calculating packing
		/// </summary>
		public class IntegerRectangle
		{
			public int x;
			public int y;
			public int width;
			public int height;
			public int right;
			public int bottom;
			public int id;

			public IntegerRectangle(int x = 0, int y = 0, int width = 0, int height = 0)
			{
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
				this.right = x + width;
				this.bottom = y + height;
			}
		}

		/// <summary>
		/// Rectangle area for calculating packing
		/// </summary>
		public class Rectangle
		{
			public int x;
			public int y;
			public int width;
			public int height;

			public Rectangle(int x = 0, int y = 0, int width = 0, int height = 0)
			{
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
			}
		}

		/// <summary>
		/// Sortable size, for packing rectangle.
		/// </summary>
		public class SortableSize
		{
			public int width;
			public int height;
			public int id;
			public SortableSize(int width, int height, int id)
			{
				this.width = width;
				this.height = height;
				this.id = id;
			}
		}

		#endregion
		//end of villPack
		#region spine
		public void SetSpineTexInfo(StoredSprite p_StoredSprite, Vector2 p_Pivot, ref StarSpineTexture spineTex)
        {
			spineTex = new StarSpineTexture();
			Vector2 diff = p_StoredSprite.sprite.verts[3] - p_StoredSprite.sprite.verts[0];
			Rect newRect = new Rect(p_StoredSprite.sprite.uvs[2].x * AtlasSize.x, p_StoredSprite.sprite.uvs[2].y * AtlasSize.y, diff.x, diff.y);
			spineTex.AssetRect = newRect;
			spineTex.TexRef = atlasMaterial.mainTexture as Texture2D;
			spineTex.name = p_StoredSprite.sprite.name;
			spineTex.atlasName = AtlasName;

		}
		#endregion
		#region UVTransforms
		private void SetSpriteUVsToCoordinates(SpriteCoordinates spriteCoordinates, SSpriteInfo sprite)
		{
			Texture2D tex = atlasTexture;

			float borderPxls = 1f;
			 //TL
			sprite.uvs[0].x = (spriteCoordinates.x + borderPxls) / tex.width;
			sprite.uvs[0].y = (spriteCoordinates.y + (spriteCoordinates.h - borderPxls)) / tex.height;
			 //TR
			sprite.uvs[1].x = (spriteCoordinates.x + (spriteCoordinates.w - borderPxls)) / tex.width;
			sprite.uvs[1].y = sprite.uvs[0].y;
			 //BL
			sprite.uvs[2].x = sprite.uvs[0].x;
			sprite.uvs[2].y = (spriteCoordinates.y + borderPxls) / tex.height;
			// BR
			sprite.uvs[3].x = sprite.uvs[1].x;
			sprite.uvs[3].y = sprite.uvs[2].y;
		}
		#endregion

		#region States
		private void ResetAssetRef()
		{
			List<int> mKeys = new List<int>(storedSprites.Keys);
			for (int i = 0; i < mKeys.Count; i++)
			{
				storedSprites[mKeys[i]].numRefs = 0;
			}
		}

		private void LowerAssetRef()
		{
			List<int> mKeys = new List<int>(storedSprites.Keys);
			for (int i = 0; i < mKeys.Count; i++)
			{
				storedSprites[mKeys[i]].numRefs--;
			}
		}

		public void CloseScene(gtEvent fadeOutEvt = null)
		{
			inUse = false;
		}

		public void ClearAtlas()
		{
			ResetAssetRef();
			RemoveUnusedAssets();
			reset(atlasTexture.width, atlasTexture.height);
			queuedSprites.Clear();
		}

		void OnDisable()
		{
			inUse = false;
		}
        #endregion
	}
}
