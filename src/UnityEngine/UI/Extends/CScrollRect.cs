namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// The scroll view of the card lists, whose drag handlers a cell's ScrollDrag hands on to.
    /// </summary>
    public class CScrollRect : ScrollRect
    {
    }
}
