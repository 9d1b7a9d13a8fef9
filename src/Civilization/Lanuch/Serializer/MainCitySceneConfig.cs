/*
 * Describes a city scene. MainCitySceneConfigInfo holds a main-city flag, four float bound arrays
 * and an array of CityconfigInfo tiles, each with a texture name, position, path, load flag and
 * rectangle. CityconfigInfo.InVisualRange tests its rectangle against a view rectangle and writes
 * the result into the same serialized immediate flag that it returns, so once it has been called,
 * Immediate reflects the latest check.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class MainCitySceneConfigInfo
    {
    
        /// 是否为主城
        [SerializeField] 
        bool isMainCity = false;

        [SerializeField] 
        float[] m_BoundMaxX;

        [SerializeField] 
        float[] m_BoundMinX;

        [SerializeField] 
        float[] m_BoundMaxY;

        [SerializeField] 
        float[] m_BoundMinY;

        [SerializeField]
        CityconfigInfo[] mArrays;
        public bool MainCity
        {
            get { return isMainCity; }
        }
        /// <summary>
        /// Each bound getter returns the stored array itself, so changing an element changes this
        /// config for every reader.
        /// </summary>
        public float[] BoundMaxX
        {
            get { return m_BoundMaxX; }
        }

        public float[] BoundMinX
        {
            get { return m_BoundMinX; }
        }

        public float[] BoundMaxY
        {
            get { return m_BoundMaxY; }
        }

        public float[] BoundMinY
        {
            get { return m_BoundMinY; }
        }

        public CityconfigInfo[] Arrays
        {
            get { return mArrays; }
        }
    }

    [Serializable]
    public class CityconfigInfo
    {
        [SerializeField] 
        string textureName;

        [SerializeField] 
        Vector3 position;

        [SerializeField]
        string path;

        /// 是否立即加载城市 
        [SerializeField] 
        bool immediate = false;

        [SerializeField]
        Rect m_sceneItemRect;

        public string TextureName
        {
            get { return textureName; }
        }

        public Vector3 Position
        {
            get { return position; }
        }

        public string Path
        {
            get { return path; }
        }

        public bool Immediate
        {
            get { return immediate; }
        }

        public Rect SceneItemRect
        {
            get { return m_sceneItemRect; }
        }

        //该地图块是否在可视区域
        public bool InVisualRange(Rect rect)
        {
            // Tests overlap one axis at a time, and edges that only touch count as visible. A tile
            // with xMax 10 against a view with xMin 10 passes the x test because 10 < 10 is false.
            if (m_sceneItemRect.xMin > rect.xMax || m_sceneItemRect.xMax < rect.xMin)
            {
                immediate = false;
            }
            else if (m_sceneItemRect.yMin > rect.yMax || m_sceneItemRect.yMax < rect.yMin)
            {
                immediate = false;
            }
            else
            {
                immediate = true;
            }
            return immediate;
        }
    }
}
