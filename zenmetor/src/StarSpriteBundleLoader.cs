/*
 * Loads a sprite from an asset bundle into the Image on its GameObject. SetImage loads the bundle
 * through StarAssetBundleManager, falls back to a copy under Resources when the asset path names
 * one, then calls the callback. isDoneLoading is false while a load runs, which ends in a later frame (its
 * callers wait for it frame by frame).
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StarSpriteBundleLoader : MonoBehaviour
{
    public bool isDoneLoading = true;

    // noSpinner is kept for the callers; no loading spinner is shown either way.
    public void SetImage(string bundleName, string spriteName, string assetPath = null, Action callback = null, bool noSpinner = false)
    {
        isDoneLoading = false;
        StarGameManager.Instance.StartCoroutine(LoadImage(bundleName, spriteName, assetPath, callback));
    }

    private IEnumerator LoadImage(string bundleName, string spriteName, string assetPath, Action callback)
    {
        yield return null;
        yield return StarGameManager.Instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(bundleName, false));

        Sprite sprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(bundleName, spriteName);
        const string resources = "Resources/";
        if (sprite == null && assetPath != null && assetPath.Contains(resources))
        {
            string path = assetPath.Substring(assetPath.IndexOf(resources) + resources.Length);
            sprite = Resources.Load<Sprite>(path.Substring(0, path.LastIndexOf('.')));
        }

        Image image = this != null ? GetComponent<Image>() : null;
        if (image != null && sprite != null)
        {
            image.sprite = sprite;
        }

        isDoneLoading = true;
        if (callback != null)
        {
            callback();
        }
    }
}
