// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject. There is no Java VM: a call goes to a
// handler that the host or a test registers for the class name (AndroidJavaHost, not Unity's
// API); without one it fails as Unity does off a device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Not Unity's API: what answers for a Java class. Arguments: (instance or null, method, args); returns the result.</summary>
    public delegate object AndroidJavaHandler(AndroidJavaObject instance, string method, object[] args);

    /// <summary>Not Unity's API: registers handlers per Java class name.</summary>
    public static class AndroidJavaHost
    {
        internal static readonly Dictionary<string, AndroidJavaHandler> s_Handlers = new Dictionary<string, AndroidJavaHandler>();
        public static void Register(string className, AndroidJavaHandler handler) { s_Handlers[className] = handler; }
        public static void Unregister(string className) { s_Handlers.Remove(className); }
        public static void Clear() { s_Handlers.Clear(); }
        internal static AndroidJavaHandler Get(string className)
        {
            AndroidJavaHandler h;
            if (className == null || !s_Handlers.TryGetValue(className, out h))
                throw new Exception("JNI: Unable to find class " + className + " (no Java VM; AndroidJavaClass is only supported on Android)");
            return h;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal string m_ClassName;
        internal object m_Value;
        internal AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            AndroidJavaHost.Get(className)(this, "<init>", args);
        }
        /// <summary>Not Unity's API: a Java object that a handler returns.</summary>
        public static AndroidJavaObject Wrap(string className, object value) { return new AndroidJavaObject { m_ClassName = className, m_Value = value }; }
        /// <summary>Not Unity's API: what a handler wrapped.</summary>
        public object Value { get { return m_Value; } }
        public string ClassName { get { return m_ClassName; } }
        protected object Send(string method, object[] args) { return AndroidJavaHost.Get(m_ClassName)(this is AndroidJavaClass ? null : this, method, args); }
        protected static T Convert<T>(object r) { return r == null ? default(T) : (T)r; }
        public void Call(string methodName, params object[] args) { Send(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Convert<T>(Send(methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { AndroidJavaHost.Get(m_ClassName)(null, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Convert<T>(AndroidJavaHost.Get(m_ClassName)(null, methodName, args)); }
        public T Get<T>(string fieldName) { return Convert<T>(Send("get:" + fieldName, new object[0])); }
        public void Set<T>(string fieldName, T val) { Send("set:" + fieldName, new object[] { val }); }
        public T GetStatic<T>(string fieldName) { return Convert<T>(AndroidJavaHost.Get(m_ClassName)(null, "get:" + fieldName, new object[0])); }
        public void SetStatic<T>(string fieldName, T val) { AndroidJavaHost.Get(m_ClassName)(null, "set:" + fieldName, new object[] { val }); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            m_ClassName = className;
            AndroidJavaHost.Get(className);
        }
    }
}
