namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// A UI element that loads its art again after it was released; true when it did.
    /// </summary>
    public interface IReconstruct
    {
        bool Reconstruct();
    }

    /// <summary>
    /// A UI element that releases its art while hidden; true when it did.
    /// </summary>
    public interface IDiscrete
    {
        bool Discrete();
    }

    /// <summary>
    /// An effect that can be played again from its start.
    /// </summary>
    public interface IResetAnimation
    {
        void ResetAnimation();
    }
}
