// Stand-in for the Unity engine, which cannot run here: its bridge to Java. There is no JVM, so a
// Java class resolves to the C# class of the same full name in the Java-side stand-in.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Thrown where a device would raise a Java error, such as a class that is not packaged.
    /// </summary>
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A Java object, or with AndroidJavaClass a Java class, whose static members can be called.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        private readonly Type _class;
        private readonly object _instance;

        internal AndroidJavaObject(Type javaClass, object instance)
        {
            _class = javaClass;
            _instance = instance;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Call(methodName, args);
        }

        /// <summary>
        /// A Java object read as AndroidJavaObject comes back wrapped, as on a device.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            var value = _class.GetField(fieldName)?.GetValue(null) ?? _class.GetProperty(fieldName)?.GetValue(null);
            if (value == null || value is T)
            {
                return (T)value;
            }
            return (T)(object)new AndroidJavaObject(value.GetType(), value);
        }

        /// <summary>
        /// Wrapped objects are handed on unwrapped.
        /// </summary>
        private object Call(string methodName, object[] args)
        {
            var method = _class.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null)
            {
                throw new AndroidJavaException($"java.lang.NoSuchMethodError: {_class.FullName}.{methodName}");
            }
            return method.Invoke(null, args.Select(arg => arg is AndroidJavaObject obj ? obj._instance : arg).ToArray());
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A Java class by its full name. The class is found among the loaded assemblies, else among
    /// those beside the program, whether or not they are loaded yet.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null)
        {
        }

        private static Type FindClass(string className)
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(className));
            var beside = Directory.GetFiles(AppContext.BaseDirectory, "*.dll").Select(path => LoadOrNull(path)?.GetType(className));
            return loaded.Concat(beside).FirstOrDefault(type => type != null)
                ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        private static Assembly LoadOrNull(string path)
        {
            try
            {
                return Assembly.LoadFrom(path);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A C# implementation of a Java interface. The Java side calls back through Invoke.
    /// </summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        /// <summary>
        /// Calls the proxy's own public method of that name.
        /// </summary>
        public virtual object Invoke(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName)
                ?? throw new AndroidJavaException($"No such proxy method: {javaInterface}.{methodName}");
            return method.Invoke(this, args);
        }
    }
}
