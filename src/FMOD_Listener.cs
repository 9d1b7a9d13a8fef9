/*
 * Empty MonoBehaviour storing plugin paths, hidden from the component menu.
 */
using UnityEngine;

[AddComponentMenu("")]
public class FMOD_Listener : MonoBehaviour {
    [Header("This component is obsolete. Use FMODUnity.StudioListener instead")]
    public string[] pluginPaths = new string[]{};
}
