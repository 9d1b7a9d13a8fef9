namespace Civilization.Launch.Interface
{
    /// <summary>
    /// A pool that takes back the objects it handed out; PushItem deactivates the object and keeps
    /// it for reuse.
    /// </summary>
    public interface IObjectPools<T>
    {
        void PushItem(T item);
    }
}
