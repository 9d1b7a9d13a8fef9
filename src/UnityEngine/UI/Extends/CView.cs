/*
 * Holds per-view settings set in the Inspector and passes UI sound requests by id to the shared
 * DelegateProxy instance.
 */
using UnityEngine;

namespace UnityEngine.UI.Extends{
    public class CView : MonoBehaviour {
        [Header("子界面深度")]
        public short Child_Deep = 0;
        [Header("界面打开是否需要禁用WorldMap")]
        public bool Disable_WorldMap = true;
        [Header("背景文件路径，没有则不填")]
        public string Background_Path = string.Empty;

        public void PlaySound(string soundId)
        {
            Civilization.Launch.Utils.DelegateProxy.Instance.PlayUISound(soundId);
        }
    }
}
