using Civilization.Launch.Delegate;

namespace Civilization.Launch.Event
{
    /// <summary>
    /// What an object that raises bubbling events offers its listeners.
    /// </summary>
    public interface IEventDispatcher
    {
        void AddEventListener(int type, OnBubbleEventHandler function);
        bool DispatchEvent(BubbleEventBase evet);
        bool HasEventListener(int type);
        void RemoveEventListener(int type, OnBubbleEventHandler function);
        void RemoveEventListeners();
    }
}
