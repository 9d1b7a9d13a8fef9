/*
 * Shows a panel prefab under the UI camera for about one second, then removes it and runs a
 * callback. Awake finds the camera by the UICamera tag, and Start instantiates the prefab and
 * parents it to that camera. FixedUpdate counts the timer down until Dispose destroys both this
 * object and the panel instance and calls the action set with SetCallBack.
 */
using UnityEngine;
using System;

namespace Civilization.Launch.Guide
{
    public class FmodUI : MonoBehaviour
    {
        GameObject fmodUI;
        CanvasGroup panel;
        Camera uiCamera;
        /// <summary>
        /// Seconds left before Dispose.
        /// </summary>
        float Timer = 1;
        Action mCallFunc;
        void Awake()
        {
            GameObject uip = GameObject.FindWithTag("UICamera");
            if (uip == null)
                return;
            uiCamera = uip.GetComponent<Camera>();
            if (uiCamera == null)
            {
                Debug.LogWarning("UICamera is not find");
                return;
            }
        }

        void Start()
        {
            GameObject prefab = Resources.Load("Local/Prefabs/UI/FmodPanel") as GameObject;
            fmodUI = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            if (fmodUI != null && uiCamera != null)
            {
                panel = fmodUI.GetComponent<CanvasGroup>();
                // This runs only when the camera was found. Otherwise the instance stays at the
                // scene root but is still destroyed in Dispose.
                fmodUI.transform.SetParent(uiCamera.transform);
                fmodUI.transform.localPosition = Vector3.zero;
                fmodUI.transform.localScale = Vector3.one;
            }
        }

        public void SetCallBack(Action action)
        {
            mCallFunc = action;
        }

        void FixedUpdate()
        {
            // Inside FixedUpdate, Unity returns the fixed timestep from Time.deltaTime. With a
            // 0.02 s step, the timer falls below zero after about 51 steps.
            Timer -= Time.deltaTime;
            if (Timer < 0)
            {
                // Disabling the component stops further FixedUpdate calls, so Dispose runs only
                // once from here.
                enabled = false;
                Dispose();
            }
        }
        public void Dispose()
        {
            try
            {
                UnityEngine.Object.Destroy(this.gameObject);
                UnityEngine.Object.Destroy(fmodUI);
                uiCamera = null;
            }
            catch (Exception e)
            {
                Debug.LogError("ExplainUI : " + e);
            }
            // Object.Destroy takes effect at the end of the frame, so the callback still runs
            // while both objects exist.
            if (mCallFunc != null) mCallFunc();
        }
    }
}
