/*
 * A drop target with no behaviour of its own; it uses the base DropHandler unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extends;
using Civilization.Launch.Event;
using Civilization.Launch.Delegate;
using Civilization.Launch.Helpers;

namespace UnityEngine.UI.Extends
{
    public class GeneralDropHandler : DropHandler
    {
    }

}
