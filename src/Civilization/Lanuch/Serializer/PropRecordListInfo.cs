using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One prop record row; the table only holds the rows.
    /// </summary>
    [Serializable]
    public class PropRecordListInfo
    {
    }
}
