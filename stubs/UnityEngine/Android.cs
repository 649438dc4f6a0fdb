// Stand-in for the engine's Java bridge: AndroidJavaClass and AndroidJavaObject hand every call
// to the device stand-in for that Java class (Device/), which records it.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly object target;
        internal readonly string className;

        internal AndroidJavaObject(string className, object target)
        {
            this.className = className;
            this.target = target;
        }

        public void Call(string methodName, params object[] args) { Device.Android.Invoke(this, methodName, args); }

        public T Call<T>(string methodName, params object[] args) { return Convert<T>(Device.Android.Invoke(this, methodName, args)); }

        /// <summary>
        /// Static and instance calls take the same path here, unlike Unity, where CallStatic calls
        /// a Java static method.
        /// </summary>
        public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }

        T Convert<T>(object result)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return result == null ? default(T) : (T)(object)new AndroidJavaObject(result.GetType().Name, result);
            return result == null ? default(T) : (T)result;
        }

        /// <summary>
        /// Frees nothing here, whereas Unity releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, Device.Android.Find(className)) { }
    }
}
