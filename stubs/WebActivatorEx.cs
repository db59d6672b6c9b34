// Stand-in for WebActivatorEx, which NuGet does not serve: before the application starts it runs
// the methods that this assembly's PreApplicationStartMethod attributes name, and when the
// application ends, those of its ApplicationShutdownMethod attributes.
using System;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class MethodAttribute : Attribute
    {
        private readonly Type type;
        private readonly string methodName;

        protected MethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void InvokeMethod()
        {
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : MethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : MethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            Assembly assembly = typeof(ActivationManager).Assembly;
            // Unlike WebActivatorEx, which reads these attributes from the assemblies in the
            // application's bin folder and runs them by their Order, this reads only its own
            // assembly, and its attributes have no Order.
            foreach (var start in assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>())
            {
                start.InvokeMethod();
            }
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var stop in assembly.GetCustomAttributes<ApplicationShutdownMethodAttribute>())
                {
                    stop.InvokeMethod();
                }
            };
        }
    }
}
