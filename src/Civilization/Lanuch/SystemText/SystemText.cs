/*
 * Two enumerations: a start-moving-end state and a none, text or image kind.
 */
using UnityEngine;

namespace Civilization.Lanuch.SystemText
{
    public enum State
    {
        Start,
        Moving,
        End,
    }

    public enum SystemType
    {
        None,
        Text,
        Image,
    }
}
