// Stand-in for Unity's engine: UnityEngine.AndroidJavaObject and AndroidJavaClass, the bridge to Java on Android.
// There is no Java VM off Android: as in Unity on other platforms, creating one throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new AndroidJavaException("No Java VM: '" + className + "' is only available on Android.");
        }
        public T Call<T>(string methodName, params object[] args) { throw new AndroidJavaException(methodName); }
        public void Call(string methodName, params object[] args) { throw new AndroidJavaException(methodName); }
        public T CallStatic<T>(string methodName, params object[] args) { throw new AndroidJavaException(methodName); }
        public void CallStatic(string methodName, params object[] args) { throw new AndroidJavaException(methodName); }
        public T Get<T>(string fieldName) { throw new AndroidJavaException(fieldName); }
        public T GetStatic<T>(string fieldName) { throw new AndroidJavaException(fieldName); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
