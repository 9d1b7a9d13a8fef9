/*
 * Lets the host install delegates for loading sprites, assets, shaders and DLL bytes,
 * instantiating prefabs, resolving resource path heads and UI strings, playing UI sounds and
 * setting a billing language. Each Set method stores one delegate, and the matching call forwards
 * to it when set and otherwise falls back: an empty string, Shader.Find, Resources.Load, null, or
 * no action. The setters must run before the calls for the host behaviour to apply. All delegates
 * but the DLL loader live on the instance reached through Instance.
 */
using UnityEngine;
using System.Reflection;
using Civilization.Launch.Delegate;
using Civilization.Core.Var;

namespace Civilization.Launch.Utils
{
    public class DelegateProxy
    {
        public delegate Sprite[] OnGetSpritesDelegateProxy(string strFilePath, VarStore varStore = null);
        public delegate UnityEngine.Object OnInstantiateDelegateProxy(UnityEngine.Object oPrefab, Vector3 postion, Quaternion rotation);
        public delegate UnityEngine.Object OnLoadAssetDelegateProxy(string assetPath, VarStore varstore);
        public delegate Shader OnLoadShaderDelegateProxy(string assetPath);

        private OnGetSpritesDelegateProxy mOnGetSpritesProxy; //获取图片
        private OnInstantiateDelegateProxy mOnInstantiateProxy; //实例化
        private OnLoadAssetDelegateProxy mOnLoadAssetProxy;  //获取资源
        private OnLoadShaderDelegateProxy mOnLoadShaderProxy; //获取Shader

        /// <summary>
        /// Asynchronous load returns nothing; the result reaches the caller only through the
        /// AssetCallback.
        /// </summary>
        public delegate void OnAsyncLoadAssetDelegateProxy(string strFileName, AssetCallback Callback, VarStore varStore);
        private OnAsyncLoadAssetDelegateProxy mOnAsyncLoadAssetProxy;


        public delegate string OnGetResourceDelegateProxy(int headType);
        private OnGetResourceDelegateProxy mOnGetResourceProxy; //获取资源头路径

        public delegate string OnGetUIStringDelegateProxy(string fStr);
        private OnGetUIStringDelegateProxy mOnGetUIStringProxy; //获取UI属性

        /// <summary>
        /// Static, so it is shared by every instance and can be set without touching Instance.
        /// </summary>
        public static LoadDllFileDelagete loadDllFileProxy;
        public delegate Assembly LoadDllFileDelagete(byte[] codeContext);



        private static DelegateProxy mInstance = null;
        public DelegateProxy() { }
        /// <summary>
        /// Created on first access and kept; the public constructor can still make separate
        /// instances whose delegates are set independently.
        /// </summary>
        public static DelegateProxy Instance
        {
            get
            {
                if (mInstance != null)
                    return mInstance;
                mInstance = new DelegateProxy();
                return mInstance;
            }
        }
        /// <summary>
        /// Returns null when no loader is installed, so callers must check before using the
        /// assembly.
        /// </summary>
        public static System.Reflection.Assembly LoadDllFile(byte[] codeContext)
        {
            if (loadDllFileProxy != null)
            {
                return loadDllFileProxy.Invoke(codeContext);
            }
            return null;
        }

        #region UInity


        /// <summary>
        /// Overwrites any earlier delegate; passing null brings back the empty-string fallback.
        /// </summary>
        public void SetGetUIStringProxy(OnGetUIStringDelegateProxy uistringProxy)
        {
            this.mOnGetUIStringProxy = uistringProxy;
        }

        public string OnGetUIString(string fStr)
        {
            if (mOnGetUIStringProxy != null)
            {
                return mOnGetUIStringProxy(fStr);
            }
            else
            {
                return string.Empty;
            }

        }
        #endregion

        #region Asset
        public void SetResourceHeadPath(OnGetResourceDelegateProxy func)
        {
            mOnGetResourceProxy = func;
        }

        /// <summary>
        /// headType is passed straight to the delegate; without one the result is an empty string.
        /// </summary>
        public string OnGetResourcePathHead(int headType)
        {
            if (mOnGetResourceProxy != null)
            {
                return mOnGetResourceProxy(headType);
            }
            else
            {
                return string.Empty;
            }
        }

        public void SetLoadShaderProxy(OnLoadShaderDelegateProxy func)
        {
            this.mOnLoadShaderProxy = func;
        }

        /// <summary>
        /// Without a proxy, assetPath is handed to Shader.Find as a shader name.
        /// </summary>
        public UnityEngine.Shader LoadShader(string assetPath)
        {
            if (mOnLoadShaderProxy != null)
            {
                return mOnLoadShaderProxy(assetPath);
            }
            else
            {
                return Shader.Find(assetPath);
            }
        }

        public void SetLoadAssetProxy(OnLoadAssetDelegateProxy func)
        {
            this.mOnLoadAssetProxy = func;
        }

        /// <summary>
        /// The fallback loads from Resources as a GameObject, so a non-GameObject asset at that
        /// path yields null, and varstore is ignored.
        /// </summary>
        public UnityEngine.Object OnLoadAsset(string assetPath, VarStore varstore)
        {
            if (mOnLoadAssetProxy != null)
            {
                return mOnLoadAssetProxy(assetPath, varstore);
            }
            else
            {
                return Resources.Load(assetPath, typeof(GameObject));
            }
        }

        public void SetAsyncLoadAsset(OnAsyncLoadAssetDelegateProxy func)
        {
            this.mOnAsyncLoadAssetProxy = func;
        }

        /// <summary>
        /// There is no fallback here: without a proxy the callback is never called.
        /// </summary>
        public void OnAsyncLoadAsset(string strFileName, AssetCallback callback, VarStore varStore)
        {
            if (mOnAsyncLoadAssetProxy != null)
            {
                mOnAsyncLoadAssetProxy(strFileName, callback, varStore);
            }
        }

        #endregion

        public void SetInstanceProxy(OnInstantiateDelegateProxy func)
        {
            this.mOnInstantiateProxy = func;
        }

        /// <summary>
        /// Returns null without a proxy rather than calling Object.Instantiate.
        /// </summary>
        public UnityEngine.Object OnInstantiateAsset(UnityEngine.Object oPrefab, Vector3 postion, Quaternion rotation)
        {
            if (mOnInstantiateProxy != null)
            {
                return mOnInstantiateProxy(oPrefab, postion, rotation);
            }
            return null;
        }

        public void SetGetSpritesProxy(OnGetSpritesDelegateProxy func)
        {
            mOnGetSpritesProxy = func;
        }

        /// <summary>
        /// Returns null when no sprite delegate is set.
        /// </summary>
        public Sprite[] OnGetSpritesAsset(string strFilePath, VarStore varStore = null)
        {
            if (mOnGetSpritesProxy != null)
            {
                return mOnGetSpritesProxy(strFilePath, varStore);
            }
            return null;
        }

        public delegate void PlaySoundDelegateProxy(string value);

        private PlaySoundDelegateProxy  m_playSoundDelegate;

        /// <summary>
        /// 用于播放声音的代理类
        /// </summary>
        /// <param name="action">Action.</param>
        public void SetPlayUISound(PlaySoundDelegateProxy action)
        {
            m_playSoundDelegate = action;
        }

        /// <summary>
        /// Does nothing when no sound delegate is set.
        /// </summary>
        public void PlayUISound(string soundId)
        {
            if (m_playSoundDelegate != null)
            {
                m_playSoundDelegate(soundId);
            }
        }


        private System.Action<int> setBillingLanguage;

        public void SetBillingLanguageProxy(System.Action<int> setBillingLanguage)
        {
            this.setBillingLanguage = setBillingLanguage;
        }

        /// <summary>
        /// The int is passed on unchanged; with no delegate set the call does nothing.
        /// </summary>
        public void SetBillingLanguage(int language)
        {
            if(this.setBillingLanguage != null)
            {
                this.setBillingLanguage(language);
            }
        }
    }
}
