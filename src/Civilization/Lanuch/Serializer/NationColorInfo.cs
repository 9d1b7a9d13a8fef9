/*
 * Maps an integer id to a Unity Color. Color is a struct, so the getter returns a copy that
 * callers may change freely.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class NationColorInfo
    {
        [SerializeField]
        int mID;

        [SerializeField]
        Color mColor;

        public int ID
        {
            get { return mID; }
        }

        public Color Color
        {
            get { return mColor; }
        }
    }
}
