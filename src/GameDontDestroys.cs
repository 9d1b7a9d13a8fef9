/*
 * Keeps one list of objects marked DontDestroyOnLoad so they can later be destroyed together with
 * DestroyAll.
 */
using UnityEngine;
using System.Collections.Generic;
using Civilization.Launch.Interface;

public class GameDontDestroys
{
    static GameDontDestroys mInstance;

    List<UnityEngine.Object> dontdestroyObjects;  //不能被销毁的对象

    public static GameDontDestroys Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new GameDontDestroys();
            return mInstance;
        }
    }
    public GameDontDestroys()
    {
        dontdestroyObjects = new List<Object>();
    }

    public void DestroyAll()
    {
        if (dontdestroyObjects != null)
        {
            for (int j = 0; j < dontdestroyObjects.Count; j++)
            {
                // Unity's null check is also false for objects already destroyed elsewhere, so
                // those are skipped.
                if (dontdestroyObjects[j] != null)
                {
                    GameObject.Destroy(dontdestroyObjects[j]);
                }
            }
            dontdestroyObjects.Clear();
        }
    }

    /// <summary>
    /// Marks the object persistent across scene loads and records it; the same object passed twice
    /// is recorded twice.
    /// </summary>
    public void DontDestroyOnLoad(UnityEngine.Object gameObject)
    {
        if (dontdestroyObjects != null)
        {
            GameObject.DontDestroyOnLoad(gameObject);
            dontdestroyObjects.Add(gameObject);
        }
    }
}
