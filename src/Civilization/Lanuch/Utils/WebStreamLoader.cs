/*
 * Fetches web content for a Unity component through coroutines built on the legacy WWW class,
 * reporting results through callbacks. Each ReadStream overload starts the matching
 * StartStreamReader coroutine on this MonoBehaviour, so the request only progresses while the
 * object is active. The GET path adds a query parameter and passes the caller's VarStore back
 * unchanged. The POST path sends raw bytes and strips CRLF pairs from the reply. Both paths decode
 * the body as UTF-8 and dispose the WWW after the callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

namespace Civilization.Lanuch.Utils
{
    public class WebStreamLoader : MonoBehaviour
    {
        public delegate void OnWebReqCallBack(string strUrl, WebLoadStatus eLoadStatus, string strContent, Core.Var.VarStore varStore);
        public delegate void OnResponseCallBack(string info, WebLoadStatus eLoadStatus);

        public void ReadStream(string strUrl, OnWebReqCallBack oncallback, Core.Var.VarStore varStore = null)
        {
            StartCoroutine(StartStreamReader(strUrl, oncallback, varStore));
        }

        public void ReadStream(string strUrl, byte[] postBytes, OnResponseCallBack oncallback)
        {
            StartCoroutine(StartStreamReader(strUrl, oncallback, postBytes));
        }

        public IEnumerator StartStreamReader(string strUrl, OnWebReqCallBack oncallback, Core.Var.VarStore varStore)
        {
            WWW www = null;

            try
            {
                // If construction throws, www stays null: the error is logged, the coroutine waits
                // one frame, and the callback is never invoked.
                www = new WWW(strUrl + "?p=" + LaunchUtils.GetHttpReqPlus());
            }
            catch (Exception e)
            {
                Launch.Helpers.LogHelper.LogError("WebStreamLoader::StartStreamReader ", " strUrl = ", strUrl, e.ToString());
            }
            
            yield return www;

            if (null != oncallback && null != www)
            {
                if (string.IsNullOrEmpty(www.error))
                {
                    string strContent = System.Text.UTF8Encoding.UTF8.GetString(www.bytes);
                    oncallback(strUrl, WebLoadStatus.WLS_SUCCESS, strContent, varStore);
                }
                else
                {
                    Launch.Helpers.LogHelper.LogWarning(strUrl, www.error);
                    // On failure the error text is passed in the content slot.
                    oncallback(strUrl, WebLoadStatus.WLS_ERROR, www.error, varStore);
                }
            }

            if (null != www)
            {
                www.Dispose();
            }
        }

        public IEnumerator StartStreamReader(string strUrl, OnResponseCallBack oncallback, byte[] postBytes)
        {
            WWW www = new WWW(strUrl, postBytes);
            yield return www;

            if (null != oncallback)
            {
                if (string.IsNullOrEmpty(www.error))
                {
                    string strContent = System.Text.UTF8Encoding.UTF8.GetString(www.bytes);
                    // Removes every CRLF pair, so "ok\r\n" becomes "ok". A lone "\n" is kept.
                    strContent = strContent.Replace("\r\n", string.Empty);
                    oncallback(strContent, WebLoadStatus.WLS_SUCCESS);
                }
                else
                {
                    Launch.Helpers.LogHelper.LogWarning(strUrl, www.error);
                    // Callers get only the status and an empty string here; the error text is only
                    // logged.
                    oncallback(string.Empty, WebLoadStatus.WLS_ERROR);
                }              
            }

            www.Dispose();
        }
    }
}
