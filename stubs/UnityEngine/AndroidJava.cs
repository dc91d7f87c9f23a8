// Unity engine stand-in: the Java bridge; every call is recorded and answers the default (or the host's answer).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            JavaSide.Record(className, "new", args);
        }

        internal AndroidJavaObject(string className, bool quiet)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            JavaSide.Record(className, methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            JavaSide.Record(className, methodName, args);
            return JavaSide.Answer<ReturnType>(className, methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            JavaSide.Record(className, methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            JavaSide.Record(className, methodName, args);
            return JavaSide.Answer<ReturnType>(className, methodName);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            JavaSide.Record(className, fieldName, null);
            return JavaSide.Answer<FieldType>(className, fieldName);
        }

        /// <summary>
        /// This does nothing here, while Unity's Dispose releases the Java reference the object
        /// holds.
        /// </summary>
        public void Dispose()
        {
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
        }
    }

    internal static class JavaSide
    {
        internal static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        // "class.member(arg1, arg2)"
        internal static void Record(string className, string member, object[] args)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(className).Append('.').Append(member).Append('(');
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(args[i] == null ? "null" : args[i].ToString());
                }
            }
            sb.Append(')');
            EngineHost.javaCalls.Add(sb.ToString());
            if (Player.echoLog) Console.Out.WriteLine("[java] " + sb);
        }

        // The registered answer ("class.member" first, then "member"); else default, and for a Java
        // object a new one named "class.member" so that chained calls keep working.
        internal static T Answer<T>(string className, string member)
        {
            object a;
            if (answers.TryGetValue(className + "." + member, out a) || answers.TryGetValue(member, out a))
            {
                if (a is T t) return t;
                if (a == null) return default(T);
                try
                {
                    return (T)Convert.ChangeType(a, typeof(T));
                }
                catch (Exception)
                {
                    return default(T);
                }
            }
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(className + "." + member, true);
            return default(T);
        }
    }
}
