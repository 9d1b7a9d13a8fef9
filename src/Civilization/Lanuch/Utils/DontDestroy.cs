/*
 * Registers its GameObject with GameDontDestroys on Start so it outlives scene loads.
 */
using UnityEngine;

namespace Civilization.Lanuch.Utils
{
    public class DontDestroy : MonoBehaviour
    {
        // Use this for initialization
        void Start() 
        {
            GameDontDestroys.Instance.DontDestroyOnLoad(gameObject);
        }
    }
}
