/*
 * Shows a feedback effect at the first touch point on screen. Start builds an overlay canvas
 * scaled from a 1280x720 reference and requests the effect prefab asynchronously. The load
 * callback instantiates the prefab hidden. Update parents it to the canvas once, then moves it to
 * the touch and restarts it on every frame that has a touch. OnDestroy removes both objects.
 */
using UnityEngine;

namespace UnityEngine.UI.Extends
{
	public class CameraTouchEffect : MonoBehaviour {
		RectTransform oEffect = null;
		bool bInit = false;
		Canvas mCanvas = null;
		EffectWatcher watcher;

		void Start()
		{
			if (mCanvas == null) {
				GameObject objCanvas = new GameObject("TouchEffect");
				mCanvas = objCanvas.AddComponent<Canvas>();
				mCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
				CanvasScaler scaler = objCanvas.AddComponent<CanvasScaler>();
				scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
				scaler.referenceResolution = new Vector2 (1280, 720);

				GameObject objCam = GameObject.FindGameObjectWithTag ("UICamera");
				if(objCam != null)
				{
					// If no object is tagged UICamera, the canvas stays at the scene root.
					mCanvas.transform.SetParent(objCam.transform);
				}
			}

			if (oEffect == null) {
				Civilization.Launch.Utils.DelegateProxy.Instance.OnAsyncLoadAsset(
					"Local/Prefabs/UI/ui_dianji",
					OnModelLoaded,
					null);
			} else {
				oEffect.gameObject.SetActive(false);
			}
		}
		
		void OnModelLoaded(Object oAsset, string strFileName, Civilization.Core.Var.VarStore varStore)
		{
			if(oAsset == null)
			{
				return;
			}
			
			GameObject oFigure = Civilization.Launch.Utils.DelegateProxy.Instance.OnInstantiateAsset(oAsset,Vector3.zero,Quaternion.identity) as GameObject;
			if(oFigure == null)
			{
				return;
			}
			// Reuses an existing EffectWatcher or adds one, so Collect always has a watcher to run
			// on.
			watcher = oFigure.GetComponent<EffectWatcher>();
			if (watcher == null) {
				watcher = oFigure.AddComponent<EffectWatcher>();
			}
			watcher.Collect();

			oEffect = oFigure.transform as RectTransform;
			oEffect.gameObject.SetActive(false);
		}

		void Update()
		{
			if (oEffect == null)
				return;
			// Parenting waits for Update because the asset arrives asynchronously; bInit keeps it
			// to one time.
			if (!bInit)
			{
				if (mCanvas != null) {
					oEffect.SetParent (mCanvas.transform);
					oEffect.localScale = Vector3.one;
					bInit = true;
				}
				else {
					return;
				}
			}

			if( Input.touchCount > 0 )
			{
				oEffect.anchoredPosition3D = CoordinateHelp.ScreenPointToLocalPointInRectangle(mCanvas.transform as RectTransform, mCanvas, Input.touches[0].position);
				DisplayEffect();
			}
		}

		void DisplayEffect()
		{
			// Without a watcher the effect is never shown.
			if (watcher != null) {
				watcher.ResetEffect ();
				if(!oEffect.gameObject.activeSelf)
					oEffect.gameObject.SetActive (true);
			}
		}

		void OnDestroy()
		{
			if (oEffect != null) {
				GameObject.Destroy(oEffect.gameObject);
			}
			
			if (mCanvas != null) {
				GameObject.Destroy (mCanvas.gameObject);
			}

			// With these cleared, later Update calls return at once.
			oEffect = null;
			mCanvas = null;
		}
	}
}
