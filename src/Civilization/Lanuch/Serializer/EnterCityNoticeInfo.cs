/*
 * Read-only record holding one notice string, which ShowNotice returns unchanged and only Unity
 * serialization sets.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class EnterCityNoticeInfo
    {
        [SerializeField]
        private string mShowNotice;

        public string ShowNotice
        {
            get
            {
                return this.mShowNotice;
            }
        }
    }
}
