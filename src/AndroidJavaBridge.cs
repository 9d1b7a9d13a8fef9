/*
 * Wraps Unity's AndroidJavaClass and AndroidJavaObject so other code can call a Java method by
 * passing its name, an optional class name and the arguments. The four static Call* methods each
 * pick a target from className: an empty or null name sends static calls to the MainActivity class
 * named in AndroidMethodRegister, and instance calls to the object in UnityPlayer's
 * currentActivity static field. A non-empty name sends calls to that class, or to a new instance
 * of it. Each method creates its Java wrapper, uses it and disposes it in one call. Exceptions are
 * logged, and the result methods then return default(T).
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Civilization.Launch.Helpers;

public class AndroidJavaBridge
{
    /// <summary>
    /// All five static fields are shared by every call. Each method reassigns the field it uses and
    /// disposes that wrapper when its using block ends, so no call depends on a value left behind
    /// by an earlier one.
    /// </summary>
    private static AndroidJavaObject mCurrentActivity = null;
    private static AndroidJavaClass mCurrentActivityClass = null;
    private static AndroidJavaObject mAndroidIdleObject = null;
    private static AndroidJavaClass mAndroidIdleClass = null;
    private static AndroidJavaBridge mAndroidJavaBridge = null;
    /// <summary>
    /// Looks up the current activity once when the singleton is first built. Any exception is
    /// discarded, so a field that had not been assigned yet stays null.
    /// </summary>
    private AndroidJavaBridge()
    {
        try
        {
            mCurrentActivityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (mCurrentActivityClass != null)
            {
                mCurrentActivity = mCurrentActivityClass.GetStatic<AndroidJavaObject>(AndroidMethodRegister.ANDROID_UNITYPLAYER_OBJECT);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same instance afterwards. None of
    /// the static Call* methods reads it.
    /// </summary>
    public static AndroidJavaBridge getInstance()
    {
        if (mAndroidJavaBridge == null)
        {
            mAndroidJavaBridge = new AndroidJavaBridge();
        }
        return mAndroidJavaBridge;
    }

    /// <summary>
    /// Calls a static void Java method. For example, CallStaticRegister("init", null) runs the
    /// static init on the MainActivity class, while a non-empty className targets that class
    /// instead. Failures are only logged, so the caller cannot tell whether the call ran.
    /// </summary>
    public static void CallStaticRegister(string method, string className, params object[] objects)
    {
        try
        {
            // The trailing 0, 1 or 2 marks entry, the default-class branch and the named-class
            // branch. If a 0 line is not followed by a 1 or 2 line, CallStatic threw.
            Debug.LogWarning("CallStaticRegister----------0     method" + method + "      className" + className);
            if (string.IsNullOrEmpty(className))
            {
                using (mAndroidIdleClass = new AndroidJavaClass(AndroidMethodRegister.ANDROID_JAVA_MAINACTIVITY))
                {
                    mAndroidIdleClass.CallStatic(method, objects);
                    Debug.LogWarning("CallStaticRegister----------1     method" + method + "      className" + className);
                }
            }
            else
            {
                using (mAndroidIdleClass = new AndroidJavaClass(className))
                {
                    mAndroidIdleClass.CallStatic(method, objects);
                    Debug.LogWarning("CallStaticRegister----------2     method" + method + "      className" + className);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// With an empty className, it calls an instance method on the current activity. Otherwise it
    /// builds a fresh Java object through className's no-argument constructor for each call, so no
    /// Java-side state carries over between calls.
    /// </summary>
    public static void CallObjectRegister(string method, string className, params object[] objects)
    {
        try
        {
            if (string.IsNullOrEmpty(className))
            {
                using (mCurrentActivityClass = new AndroidJavaClass(AndroidMethodRegister.ANDROID_JAVA_UNITYPLAYER))
                {
                    using (mCurrentActivity = mCurrentActivityClass.GetStatic<AndroidJavaObject>(AndroidMethodRegister.ANDROID_UNITYPLAYER_OBJECT))
                    {
                        mCurrentActivity.Call(method, objects);
                    }
                }
            }
            else
            {
                using (mAndroidIdleObject = new AndroidJavaObject(className))
                {
                    mAndroidIdleObject.Call(method, objects);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Same targeting as CallStaticRegister, but it returns the Java result as T. On any exception
    /// it returns default(T), which is null, 0 or false, so a failed call looks the same as a
    /// genuine zero or false result.
    /// </summary>
    public static T CallStaticResult<T>(string method, string className, params object[] objects)
    {
        try
        {
            if (string.IsNullOrEmpty(className))
            {
                using (mAndroidIdleClass = new AndroidJavaClass(AndroidMethodRegister.ANDROID_JAVA_MAINACTIVITY))
                {
                    return mAndroidIdleClass.CallStatic<T>(method, objects);
                }
            }
            else
            {
                using (mAndroidIdleClass = new AndroidJavaClass(className))
                {
                    return mAndroidIdleClass.CallStatic<T>(method, objects);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        return default(T);
    }

    /// <summary>
    /// Instance-call counterpart of CallStaticResult, with the same target choice as
    /// CallObjectRegister. A named class is newly constructed on every call, and failure yields
    /// default(T).
    /// </summary>
    public static T CallObjectResult<T>(string method, string className, params object[] objects)
    {
        try
        {
            if (string.IsNullOrEmpty(className))
            {
                using (mCurrentActivityClass = new AndroidJavaClass(AndroidMethodRegister.ANDROID_JAVA_UNITYPLAYER))
                {
                    using (mCurrentActivity = mCurrentActivityClass.GetStatic<AndroidJavaObject>(AndroidMethodRegister.ANDROID_UNITYPLAYER_OBJECT))
                    {
                        return mCurrentActivity.Call<T>(method, objects);
                    }
                }
            }
            else
            {
                using (mAndroidIdleObject = new AndroidJavaObject(className))
                {
                    return mAndroidIdleObject.Call<T>(method, objects);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        return default(T);
    }

}
