/*
 * Links an id and a name to an integer resource id and a prefab name string, all read-only over
 * Unity-serialized fields; nothing here loads the prefab.
 */
using System;
using UnityEngine;


namespace Civilization.Lanuch.Serializer
{

    [Serializable]
    public class MiracleTexturesInfo
    {
        [SerializeField]
        int mID;
        [SerializeField]
        string mName;
        [SerializeField]
        int mResourceID;
        [SerializeField]
        string mResPrefab;
        public int ID
        {
            get { return mID; }
        }  
        public string Name
        {
            get { return mName; }
        }
        public int ResourceID
        {
            get { return mResourceID; }
        }
        public string ResPrefab
        {
            get { return mResPrefab; }
        }
    }
}
