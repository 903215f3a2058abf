using System;
using pellaNo;
using pellaNo.Manager;
using UnityEngine;

namespace pellaNo.Objects
{
    public class gtScriptableObjectHelper
    {
        public static T LoadScriptableObject<T>(string assetName, T asset, bool checkAssetBundles = false) where T : ScriptableObject
        {
            String fullPath = gtHelpers.PathCombine("ScriptableObjects", assetName);
            T res = null;

            if (checkAssetBundles)
            {
                // Check Asset bundle manager
                res = AssetBundleManager.LoadFile<T>(assetName);
            }
            
            // Check resources.
            if (!res)
            {
                res = (T) Resources.Load(fullPath);
            }

            // Use supplied data.
            if (!res)
            {
                res = CreateScriptableObject("ScriptableObjects", assetName, asset);
            }

            return res;
        }

        public static T CreateScriptableObject<T>(string folderName, string assetName, T asset) where T : ScriptableObject
        {
            if (asset == null)
            {
                asset = ScriptableObject.CreateInstance<T>();
            }
            
            T result = asset;

            return result;
        }
    }

    /// <summary>
    /// The gtScriptableObject<T> is a helper class that makes using ScriptableObjects easier
    /// </summary>
    /// <typeparam name="T">child class type</typeparam>
    public class gtScriptableObject<T> : ScriptableObject where T : gtScriptableObject<T> 
    {
        static gtScriptableObject() { }
        protected static T instance;

        /// <summary>
        /// Gets the instance of the ScriptableObject, note that this instance is only valid in play mode
        /// </summary>
        public static T Instance
        {
            get
            {
                return instance;
            }
        }
        
        public static Boolean Exists()
        {
            return instance != null;
        }

        /// <summary>
        /// Load existing object if possible otherwise create new one.
        /// </summary>
        /// <returns></returns>
        public static T Create()
        {
            if (instance == null)
            {
                // Create an instance to use Abstract Methods.
                T asset = CreateInstance<T>();
                string assetName = asset.GetAssetName();

                instance = gtScriptableObjectHelper.LoadScriptableObject<T>(assetName, asset, true);
                instance.OnCreate();
            }

            return instance;
        }
        public static void Destroy()
        {
            if (instance == null)
            {
                return;
            }

            instance.OnDestroy();
            instance = null;
        }

        public virtual void OnEnable()
        {
        }

        public virtual void OnDestroy()
        {
        }

        protected virtual void OnCreate()
        {
        }

        protected virtual string GetAssetName()
        {
            return typeof(T).Name;
        }

        private void OnDisable()
        {
            OnDestroy();
        }
    }
}
