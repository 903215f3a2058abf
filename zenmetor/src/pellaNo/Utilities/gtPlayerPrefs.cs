/*
 * Stores byte arrays in PlayerPrefs as Base64 strings under the key exactly as given, without
 * PermData's prefix, and reads them back.
 */
using UnityEngine;
using System;

namespace pellaNo.Utilities
{
    public static class gtPlayerPrefs
    {
        public static BlErrorCode SaveBytes( string key, byte[] bytes )
        {
            string base64 = Convert.ToBase64String( bytes );
            PlayerPrefs.SetString( key, base64 );
            return BlErrorCode.kSuccess;
        }
        
        public static BlErrorCode ReadBytes( string key, out byte[] outData )
        {
            outData = null;
            // A missing key leaves outData null and returns kItemNotFound. A stored value that is
            // not valid Base64 makes FromBase64String throw.
            if ( !PlayerPrefs.HasKey( key ) )
            {
                return BlErrorCode.kItemNotFound;
            }
            string base64 = PlayerPrefs.GetString( key );
            outData = Convert.FromBase64String( base64 );
            return BlErrorCode.kSuccess;
        }
    }
}
