/*
 * Caches three kinds of atlas components (image, font and texture) in separate dictionaries keyed
 * by the requested name. On a cache miss it loads the asset through DelegateProxy, using a path
 * that LaunchUtils.StringBuilder forms from a per-kind resource path head and the name. Image and
 * texture atlases can be fetched synchronously or asynchronously. The async paths pack the name,
 * the caller's callback and its user data into a VarStore, and the completion handler reads them
 * back in that same order before caching the atlas and calling back. Clearing the image or texture
 * cache destroys and removes only entries whose Permanent flag is false, while the font cache is
 * emptied without calling Destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Delegate;
using Civilization.Launch.Utils;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;

namespace UnityEngine.UI.Extends {

    public class AtlasManager {

        /// <summary>
        /// Created on the first read of Instance; the public constructor can still make separate
        /// instances, each with its own caches.
        /// </summary>
        private static AtlasManager mInstance;
        /// <summary>
        /// Each cache is keyed by the exact name passed to the getter, not by any name stored
        /// inside the atlas.
        /// </summary>
        private Dictionary<string, ImageAtlas> mImageAtlas;
        private Dictionary<string, FontAtlas> mFontAtlas;
        private Dictionary<string, TextureAtlas> mTextureAtlas;

        public AtlasManager() {
            mImageAtlas = new Dictionary<string, ImageAtlas>();
            mFontAtlas = new Dictionary<string, FontAtlas>();
            mTextureAtlas = new Dictionary<string, TextureAtlas>();
        }

        public static AtlasManager Instance {
            get {
                if (null == mInstance) {
                    mInstance = new AtlasManager();
                }
                return mInstance;
            }
        }

        public void ClearAtlasDic() {
            ClearImageAtlas();
            ClearTextureAtlas();
            ClearFontAtlas();
        }

        /// <summary>
        /// Same as ClearAtlasDic except that the font cache is kept.
        /// </summary>
        public void ResetAtlasDic() {
            ClearImageAtlas();
            ClearTextureAtlas();
        }

        public void ClearImageAtlas() {
            // Entries are collected first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            List<KeyValuePair<string, ImageAtlas>> ls = new List<KeyValuePair<string, ImageAtlas>>();
            foreach (KeyValuePair<string, ImageAtlas> kv in mImageAtlas) {
                if (kv.Value.Permanent == false) ls.Add(kv);
            }
            for (int i = 0; i < ls.Count; i++) {
                // ImageAtlas.Destroy only drops the atlas's sprite lookup. Removing the key makes
                // the next GetAtlas for this name load the asset again.
                ls[i].Value.Destroy();
                mImageAtlas.Remove(ls[i].Key);
            }
            ls.Clear();
        }

        public void ClearTextureAtlas() {
            List<KeyValuePair<string, TextureAtlas>> ls = new List<KeyValuePair<string, TextureAtlas>>();
            foreach (KeyValuePair<string, TextureAtlas> kv in mTextureAtlas) {
                if (kv.Value.Permanent == false) ls.Add(kv);
            }
            for (int i = 0; i < ls.Count; i++) {
                ls[i].Value.Destroy();
                mTextureAtlas.Remove(ls[i].Key);
            }
            ls.Clear();
        }

        public void ClearFontAtlas() {
            // Fonts are dropped without calling Destroy, and their Permanent flag is ignored, so
            // even permanent fonts are removed.
            if (mFontAtlas != null) {
                mFontAtlas.Clear();
            }
        }

        /// <summary>
        /// 更新textrue 名字
        /// </summary>
        public TextureAtlas UpdateTextureKey(string name) {
            // Removes the cached entry and reloads it synchronously, so the caller gets the atlas
            // from a fresh OnLoadAsset call. A name that was not cached loads nothing and returns
            // null.
            if (mTextureAtlas.ContainsKey(name)) {
                mTextureAtlas.Remove(name);
                return GetTextureAtlas(name);
            }
            return null;
        }

        /// <summary>
        /// 得到UI图集
        /// </summary>
        public ImageAtlas GetAtlas(string AtlasName) {
            // A null or empty name returns null before any cache lookup or load.
            if (string.IsNullOrEmpty(AtlasName)) {
                return null;
            }
            ImageAtlas imageAtlas = null;
            if (mImageAtlas.TryGetValue(AtlasName, out imageAtlas)) {
                return imageAtlas;
            }
            GameObject go = null;
            go = DelegateProxy.Instance.OnLoadAsset(LaunchUtils.StringBuilder(DelegateProxy.Instance.OnGetResourcePathHead((int)AtlasType.UIAtlas), AtlasName), null) as GameObject;
            if (null != go) {
                imageAtlas = go.GetComponent<ImageAtlas>();
                // The sprite map and the normal and gray materials are built before caching, so
                // any atlas handed out of the cache is ready for GetSprite and for rendering.
                imageAtlas.CreateMapping();
                imageAtlas.CreateMaterial();
                imageAtlas.CreateMapping();
                // Add would throw on a duplicate key; the TryGetValue miss above rules that out on
                // this synchronous path.
                mImageAtlas.Add(AtlasName, imageAtlas);

            }

            // A failed load leaves imageAtlas null and caches nothing, so the next call tries the
            // load again.
            if (imageAtlas == null) {
                return null;
            }

            return imageAtlas;
        }

        /// <summary>
        /// Get Atlas Sprite
        /// </summary>
        public Sprite GetSprite(string AtlasName, string SpriteName) {
            // Loads the atlas on demand. Returns null when either the atlas or the sprite name is
            // not found.
            ImageAtlas imagAtlas = GetAtlas(AtlasName);
            if (null != imagAtlas) {
                return imagAtlas.GetSprite(SpriteName);
            }
            return null;
        }

        public void GetAtlasAsync(string AtlasName, ImageAtlasLoadedDelegate loadedAtlasCallBack, Civilization.Core.Var.VarStore param = null) {
            ImageAtlas atlas = null;
            // On a hit, the callback runs immediately, on the caller's stack, with the caller's
            // param. On a miss, it runs later from OnLoadUIAtlasComplete.
            if (mImageAtlas.TryGetValue(AtlasName, out atlas)) {
                if (loadedAtlasCallBack != null) {
                    loadedAtlasCallBack(atlas, param);
                }
            }
            else {
                // OnLoadUIAtlasComplete reads these values back as string, then delegate, then
                // object, so the three Add calls must keep this order.
                Civilization.Core.Var.VarStore varStore = Civilization.Core.Var.VarStore.CreateVarStore();
                varStore.AddString(AtlasName);
                varStore.AddDelegate(loadedAtlasCallBack);
                varStore.AddObject(param);
                DelegateProxy.Instance.OnAsyncLoadAsset(LaunchUtils.StringBuilder(DelegateProxy.Instance.OnGetResourcePathHead((int)AtlasType.UIAtlas), AtlasName), new AssetCallback(OnLoadUIAtlasComplete), varStore);
                return;
            }
        }

        /// <summary>
        /// Completion handler for GetAtlasAsync; varStore is the one packed there.
        /// </summary>
        private void OnLoadUIAtlasComplete(Object oAsset, string strFileName, Civilization.Core.Var.VarStore varStore) {
            GameObject go = oAsset as GameObject;
            // If the asset is not a GameObject, nothing is unpacked, nothing is cached and the
            // callback is never invoked.
            if (go != null) {
                string AtlasName = varStore.GetString();
                ImageAtlasLoadedDelegate loadCallback = varStore.GetDelegate() as ImageAtlasLoadedDelegate;
                Civilization.Core.Var.VarStore userdata = varStore.GetObject() as Civilization.Core.Var.VarStore;
                // With no callback, the loaded atlas is neither set up nor cached.
                if (loadCallback != null) {
                    ImageAtlas atlas = go.GetComponent<ImageAtlas>();
                    if (null != atlas) {
                        atlas.CreateMapping();
                        atlas.CreateMaterial();
                        // Two GetAtlasAsync calls for the same name can both miss the cache before
                        // either completes. This guard stops the second completion's Add from
                        // throwing. The first cached atlas is kept, but the second callback still
                        // receives its own newly loaded instance.
                        if (!mImageAtlas.ContainsKey(AtlasName)) {
                            mImageAtlas.Add(AtlasName, atlas);
                        }
                        loadCallback(atlas, userdata);
                    }
                    else {
                        LogHelper.LogWarning("AtlasManager::OnLoadAtlasComplete GetImageAtlas Failed ! fileName = ", strFileName);
                    }
                }
            }
        }



        //----------font atlas

        /// <summary>
        /// 得到图集上的某个Font
        /// </summary>
        public FontAtlas GetFont(string fontName) {
            // On a miss, the named font is loaded. If that fails, DEFAULT_FONT is loaded instead
            // and cached under the requested name, so later requests for that name return the
            // default without retrying or logging again.
            FontAtlas fontAtlas = null;
            if (mFontAtlas.TryGetValue(fontName, out fontAtlas)) {
                return fontAtlas;
            }
            else {
                fontAtlas = LoadFontAtlas(fontName);
                if (null == fontAtlas) {
                    fontAtlas = LoadFontAtlas(FontAtlas.DEFAULT_FONT);
                    LogHelper.LogWarning("AtlasManager::GetFont not found font = ", fontName);
                }
                // If the default font also fails to load, null is cached under this name and every
                // later call returns null.
                mFontAtlas.Add(fontName, fontAtlas);
            }
            return fontAtlas;
        }



        /// <summary>
        /// Bypasses the cache and loads directly. Returns null when the asset is missing or has no
        /// FontAtlas component.
        /// </summary>
        public FontAtlas LoadFontAtlas(string fontName) {
            FontAtlas fontAtlas = null;
            GameObject go = null;
            go = DelegateProxy.Instance.OnLoadAsset(LaunchUtils.StringBuilder(DelegateProxy.Instance.OnGetResourcePathHead((int)AtlasType.FontAtlas), fontName), null) as GameObject;
            if (null != go) {
                fontAtlas = go.GetComponent<FontAtlas>();
            }
            return fontAtlas;
        }

        //------------textureAtlas
        public void GetTextureAtlasAsync(string AtlasName, TextureAtlasLoadedDelegate textureAtlasLoadCallBack, Civilization.Core.Var.VarStore param = null) {
            // Mirrors GetAtlasAsync for texture atlases: an immediate callback on a hit, otherwise
            // an async load finished by OnLoadTextureAtlasComplete.
            TextureAtlas atlas = null;
            if (mTextureAtlas.TryGetValue(AtlasName, out atlas)) {
                if (textureAtlasLoadCallBack != null) {
                    textureAtlasLoadCallBack(atlas, param);
                }
            }
            else {
                // The packing order (string, delegate, object) must match the reads in
                // OnLoadTextureAtlasComplete.
                Civilization.Core.Var.VarStore varStore = Civilization.Core.Var.VarStore.CreateVarStore();
                varStore.AddString(AtlasName);
                varStore.AddDelegate(textureAtlasLoadCallBack);
                varStore.AddObject(param);

                DelegateProxy.Instance.OnAsyncLoadAsset(LaunchUtils.StringBuilder(DelegateProxy.Instance.OnGetResourcePathHead((int)AtlasType.TextureAtlas), AtlasName), new AssetCallback(OnLoadTextureAtlasComplete), varStore);
                return;
            }
        }

        private void OnLoadTextureAtlasComplete(Object oAsset, string strFileName, Civilization.Core.Var.VarStore varStore) {
            GameObject go = oAsset as GameObject;
            // Unlike the UI atlas handler, this one unpacks the VarStore before checking the
            // asset, so a missing asset can still be reported to the callback.
            string AtlasName = varStore.GetString();
            TextureAtlasLoadedDelegate loadCallback = varStore.GetDelegate() as TextureAtlasLoadedDelegate;
            Civilization.Core.Var.VarStore userdata = varStore.GetObject() as Civilization.Core.Var.VarStore;
            if (go != null) {
                if (loadCallback != null) {
                    TextureAtlas atlas = go.GetComponent<TextureAtlas>();
                    if (null != atlas) {
                        // TextureAtlas does not build its sprite lookup on its own, so this call
                        // must come before the atlas is cached or handed to the callback.
                        atlas.OnAfterDeserialize();
                        if (!mTextureAtlas.ContainsKey(AtlasName)) {
                            mTextureAtlas.Add(AtlasName, atlas);
                        }
                        loadCallback(atlas, userdata);
                    }
                    else {
                        LogHelper.LogWarning("AtlasManager::OnLoadTextureAtlasComplete GetTextureAtlas Failed ! fileName = ", strFileName);
                    }
                }
            }
            else {
                // A missing asset reaches the callback as null. A GameObject without a
                // TextureAtlas component only logs a warning, and the callback is never called.
                if (loadCallback != null) {
                    loadCallback(null, userdata);
                }
            }
        }

        /// <summary>
        /// 得到TextureAtlas
        /// </summary>
        public TextureAtlas GetTextureAtlas(string textureName) {
            // Null or empty names return null without a load, as in GetAtlas.
            if (string.IsNullOrEmpty(textureName)) {
                return null;
            }
            TextureAtlas atlas = null;
            if (mTextureAtlas.TryGetValue(textureName, out atlas)) {
                return atlas;
            }
            GameObject go = null;
            go = DelegateProxy.Instance.OnLoadAsset(LaunchUtils.StringBuilder(DelegateProxy.Instance.OnGetResourcePathHead((int)AtlasType.TextureAtlas), textureName), null) as GameObject;
            if (null != go) {
                atlas = go.GetComponent<TextureAtlas>();
                // Builds the name-to-sprite lookup before caching, so GetSprite works on the
                // returned atlas.
                atlas.OnAfterDeserialize();
                mTextureAtlas.Add(textureName, atlas);
            }

            // A failed load caches nothing, so a later call retries it.
            if (atlas == null) {
                return null;
            }

            return atlas;
        }
    }
}
