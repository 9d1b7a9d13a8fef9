/*
 * Declares an empty PropertyAttribute marker for a matching property drawer.
 */
using UnityEngine;

namespace FMODUnity {
    public class BankRefAttribute : PropertyAttribute {}
}
