/*
 * A DropHandler subtype that adds nothing to the base.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extends;

namespace UnityEngine.UI.Extends
{
    public class ScrollBackDrop : DropHandler
    {
    }
}
