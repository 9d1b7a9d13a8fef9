/*
 * Web load status codes; WLS_MAX, implicitly 5, counts the states before it.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Civilization.Lanuch.Utils
{
    public enum WebLoadStatus
    {
        WLS_INIT    = 0,
        WLS_WAIT    = 1,
        WLS_SUCCESS = 2,
        WLS_ERROR   = 3,
        WLS_TIMEOUT = 4,
        WLS_MAX
    }
}
