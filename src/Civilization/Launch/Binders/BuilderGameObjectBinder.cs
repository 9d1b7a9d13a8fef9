/*
 * Declares a callback type that is handed a finished GameObject.
 */
using UnityEngine;

namespace Civilization.Launch.Binders
{
    public delegate void FinishedCallback(GameObject go);
}
