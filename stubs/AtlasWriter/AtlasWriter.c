/*
 * Stand-in for the game's native renderer plug-in "AtlasWriter" (gtGameManager.cs, pellaNo/Rendering/TextureAtlas.cs).
 * Nothing is drawn here: the device reports the null renderer, and a sprite handed to a native texture is accepted.
 */
int GetRenderingDevice(void) { return 4; /* GfxDeviceRenderer.kGfxRendererNull */ }

int GetTexturePointer(void) { return 0; }

int AddSpriteToNativeTexture(void *nativePtr, float x, float y, int w, int h, int pixFmt, int sz, const unsigned char *textureData)
{
	return 1;
}
