/*
 * Maps a base file name to a RelationFile, which then picks a concrete file name for a number by
 * checking which Start-to-End range holds it. RelationSerializer is a ScriptableObject that
 * indexes its serialized Relations by BaseFileName on the first lookup. It drops that index after
 * Unity deserializes it, so the next lookup rebuilds from the newly loaded data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Lanuch.Utils;

[Serializable]
public class RelationFile
{
    public string BaseFileName;

    public RelationInfo[] List;

    /// <summary>
    /// Returns the FileName of the first non-null entry whose range contains keyWord, with both
    /// ends inclusive. With Start 1 and End 100, 100 matches and 101 does not. No match gives an
    /// empty string.
    /// </summary>
    public string GetFileName(int keyWord)
    {
        if (this.List != null && this.List.Length > 0)
        {
            RelationInfo info = null;
            for (int i = 0; i < this.List.Length; i++)
            {
                info = this.List[i];
                if (info != null)
                {
                    if (keyWord >= info.Start
                        && keyWord <= info.End)
                    {
                        return info.FileName;
                    }
                }
            }
        }

        return string.Empty;
    }
}

[Serializable]
public class RelationInfo
{
    public string FileName;

    public int Start;

    public int End;
}

public class RelationSerializer : ScriptableObject, ISerializationCallbackReceiver
{
    public RelationFile[] Relations;

    /// <summary>
    /// Runtime index from BaseFileName to entry. Unity does not serialize a Dictionary, so it is
    /// rebuilt from Relations. For repeated names the first entry is kept.
    /// </summary>
    public Dictionary<string, RelationFile> dictionary = new Dictionary<string, RelationFile>();

    private bool bInit = false;

    void Init()
    {
        if (!this.bInit)
        {
            this.dictionary.Clear();
            if (this.Relations != null && this.Relations.Length > 0)
            {
                RelationFile info = null;
                for (int i = 0; i < this.Relations.Length; i++)
                {
                    info = this.Relations[i];

                    if (info != null && !this.dictionary.ContainsKey(info.BaseFileName))
                    {
                        this.dictionary.Add(info.BaseFileName, info);
                    }
                }
            }

            this.bInit = true;
        }
    }

    public RelationFile GetRelationFile(string FileName)
    {
        if (!this.bInit)
        {
            this.Init();
        }
        RelationFile info = null;
        if (this.dictionary.TryGetValue(FileName, out info))
        {
            return info;
        }

        return null;
    }

    /// <summary>
    /// Nothing needs doing before serializing, since only Relations carries data.
    /// </summary>
    public void OnBeforeSerialize()
    {
    }

    /// <summary>
    /// Runs after Unity loads Relations. Clearing the index and bInit makes the next
    /// GetRelationFile call rebuild from the new data instead of serving stale entries.
    /// </summary>
    public void OnAfterDeserialize()
    {
        if (this.dictionary != null)
        {
            this.dictionary.Clear();
        }
        this.bInit = false;
    }
}
