/*
 * One preload entry: an integer load type plus an asset name and path, all raw serialized values;
 * choosing how to load by LoadType is up to the caller.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class PreEnTryCityInfo
    {
        [SerializeField]
        private int mLoadType;

        [SerializeField]
        private string mAssetName;

        [SerializeField]
        private string mAssetPath;

        public int LoadType
        {
            get { return mLoadType; }
        }

        public string AssetName
        {
            get { return mAssetName; }
        }

        public string AssetPath
        {
            get { return mAssetPath; }
        }

    }
}
