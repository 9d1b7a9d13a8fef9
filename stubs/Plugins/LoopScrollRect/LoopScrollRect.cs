// Stand-in for LoopScrollRect (a recycling scroll view), of which the files use only the
// horizontal normalized position: a ScrollRect here.
namespace UnityEngine.UI
{
    public class LoopScrollRect : ScrollRect
    {
    }
}
