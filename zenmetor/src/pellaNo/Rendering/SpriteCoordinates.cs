/*
 * Holds a sprite's pixel position, size and image-data hash. One constructor copies the size and
 * hash from an SSpriteInfo; the other takes every value directly.
 */
using pellaNo.Manager;
using UnityEngine;
using pellaNo;


namespace pellaNo.Rendering
{
    public class SpriteCoordinates
    {
        public SpriteCoordinates(int _x,
                                 int _y,
                                 SSpriteInfo _sprite)
        {
            this.x = _x;
            this.y = _y;
            this.w = _sprite.spriteWidth;
            this.h = _sprite.spriteHeight;
            // The signed hashVal is cast to uint, so in the default unchecked context a negative
            // hash such as -1 becomes 4294967295 rather than throwing.
            this.imgDataHash = (uint)_sprite.hashVal;
        }

        public SpriteCoordinates(int _x,
                                 int _y,
                                 int _w,
                                 int _h,
                                 uint _imgDataHash)
        {
            this.x = _x;
            this.y = _y;
            this.w = _w;
            this.h = _h;
            this.imgDataHash = _imgDataHash;
        }
        
        public int x;
        public int y;
        public int w;
        public int h;
        public uint imgDataHash;
    }
}
