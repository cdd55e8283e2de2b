// Stand-in for UnityEngine's Java bridge (Unity is not rebuilt, and there is no Java here): a
// Java class is looked up as the C# class of the same full name in stubs/, and a Java object's
// methods are called by name on the C# object that stands for it.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object target;

        public AndroidJavaObject(object target) { this.target = target; }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

        object Invoke(string methodName, object[] args)
        {
            // Found by name alone: overloads throw here, where Unity matches argument types.
            MethodInfo m = target.GetType().GetMethod(methodName);
            if (m == null) throw new MissingMethodException(target.GetType().Name, methodName);
            return m.Invoke(target, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type type;

        public AndroidJavaClass(string className) : base(null)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
        }

        public T GetStatic<T>(string fieldName) { return (T)type.GetField(fieldName).GetValue(null); }
    }
}
