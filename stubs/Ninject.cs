// Stand-in for Ninject, which NuGet does not serve: a kernel that keeps the bindings made with
// To and ToMethod and builds a class by handing its constructor what is bound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IContext { }

    public interface IKernel : IDisposable
    {
        IBindingToSyntax<T> Bind<T>();
        object TryGet(Type service);
        IEnumerable<object> GetAll(Type service);
    }

    public interface IBindingToSyntax<T>
    {
        void To<TImplementation>() where TImplementation : T;
        void ToMethod(Func<IContext, T> method);
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        private class BindingToSyntax<T> : IBindingToSyntax<T>
        {
            private readonly StandardKernel kernel;

            public BindingToSyntax(StandardKernel kernel)
            {
                this.kernel = kernel;
            }

            public void To<TImplementation>() where TImplementation : T
            {
                // A second binding for the same type replaces the first here, whereas Ninject
                // keeps both and GetAll returns each.
                kernel.bindings[typeof(T)] = () => kernel.Create(typeof(TImplementation));
            }

            // No binding here reads its context, so none is made.
            public void ToMethod(Func<IContext, T> method)
            {
                kernel.bindings[typeof(T)] = () => method(null);
            }
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            return new BindingToSyntax<T>(this);
        }

        // What is bound, or else a concrete class (a controller, say) built on what is bound; null when neither.
        public object TryGet(Type service)
        {
            Func<object> binding;
            return bindings.TryGetValue(service, out binding) ? binding() : Create(service);
        }

        public IEnumerable<object> GetAll(Type service)
        {
            return bindings.ContainsKey(service) ? new[] { TryGet(service) } : new object[0];
        }

        private object Create(Type type)
        {
            if (!type.IsClass || type.IsAbstract)
            {
                return null;
            }
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
            {
                return null;
            }
            object[] arguments = constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray();
            return arguments.Contains(null) ? null : constructor.Invoke(arguments);
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}
