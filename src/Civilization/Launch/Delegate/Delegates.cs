/*
 * Delegate signatures shared by loading, UI, event, coroutine and effect code; many pass a
 * VarStore alongside the result so the handler gets the caller's context back.
 */
using UnityEngine;
using System.Collections;
using Civilization.Core.Var;
using Civilization.Lanuch.Serializer;
using UnityEngine.UI.Extends;
using Civilization.Launch.Event;
using System.Collections.Generic;

namespace Civilization.Launch.Delegate
{
    public delegate void OnNetSystemEvent(VarStore varStore);
    public delegate void OnTriggleEvent(VarStore varStore);
    public delegate void AssetCallback(Object oAsset, string strFileName, VarStore varStore);
    public delegate void ModelCallBack(GameObject oModel, VarStore varStore);

    /// <summary>
    /// Takes any number of untyped arguments; the handler must know their order and types.
    /// </summary>
    public delegate void LoadCallback(params object[] param);
    public delegate void OnGuiEvent(GameObject sender, object param);
    public delegate void OnAssetLoaded(string strFileName, Object oAsset);
    /// <summary>
    /// The VarStore parameter defaults to null, so callers may omit it.
    /// </summary>
    public delegate void TextureAtlasLoadedDelegate(TextureAtlas textureAtlas, VarStore varStore = null);
    public delegate void ImageAtlasLoadedDelegate(ImageAtlas imageAtlas, VarStore varStore = null);

    public delegate void OnWidgetLoadedAll(GameObject oPanel);
    public delegate void OnUIWidgetAtlasAllLoaded(GameObject oGo, params object[] args);
    /// <summary>
    /// Shaped like MonoBehaviour.StartCoroutine, so a holder of this delegate can run coroutines;
    /// the Coroutine it returns is what StopCoroutine takes.
    /// </summary>
    public delegate Coroutine StartCoroutine(IEnumerator routine);
    public delegate void StopCoroutine(Coroutine routine);

    /// <summary>
    /// Unlike OnNetSystemEvent, returns an int to whoever raised the event.
    /// </summary>
    public delegate int OnSystemEvent(VarStore varStore);
    /// <summary>
    /// Receives the loaded object together with the AssetCallback it may be forwarded to.
    /// </summary>
    public delegate void OnResourceLoadCallBack(string filename, Object o, AssetCallback assetcall, VarStore varStore);
    public delegate void OnAnimationCurveLoaded(string strClassifyName, string strCurverName, AnimationCurve cuver);
    public delegate void OnSerializerLoaded(string strSerializerName, Serializer serializer, VarStore varStore);

    public delegate void OnBubbleEventHandler(BubbleEventBase bEvent);
    public delegate void OnResourceConfigCallBack();
    public delegate void OnBundleCacheConfigCallBack();

    public delegate void OnActionCallback();
    public delegate void AniamtionEventDelegate(string strEffectGroupID);
    public delegate void PathFindCallBack(List<Vector3> paths);
    /// <summary>
    /// forceDistroy is true when the caller leaves it out.
    /// </summary>
    public delegate void OnDestroyEffect(GameObject o, bool forceDistroy = true);
    public delegate void LoadAssetCallback(params object[] args);

}
