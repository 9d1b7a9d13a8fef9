/*
 * Defines a menu-creatable asset that holds a list of entries, each with a file name, keyword and
 * count.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Create MultiSerializer")]
public class MultiSerializer : ScriptableObject
{
    public MulitInfo[] List;
}
[System.Serializable]
public class MulitInfo
{
    public string FileName;
    public string KeyWord;
    public int Count = 0;
}
