// Stand-in for Ninject.Web.Common and Ninject.Web.Common.WebHost, which NuGet does not serve:
// the Bootstrapper keeps the kernel and makes MVC create every controller through it, and the
// HTTP modules that NinjectWebCommon registers.
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernelInstance;

        public IKernel Kernel
        {
            get { return kernelInstance; }
        }

        public void Initialize(System.Func<IKernel> createKernelCallback)
        {
            kernelInstance = createKernelCallback();
            DependencyResolver.SetResolver(kernelInstance.TryGet, kernelInstance.GetAll);
        }

        public void ShutDown()
        {
            if (kernelInstance != null)
            {
                kernelInstance.Dispose();
                kernelInstance = null;
            }
        }
    }
}

namespace Ninject.Web.Common.WebHost
{
    // Starts the HTTP modules bound in the kernel for each HttpApplication.
    public sealed class NinjectHttpModule : IHttpModule
    {
        private List<IHttpModule> modules = new List<IHttpModule>();

        public void Init(HttpApplication context)
        {
            modules = new Bootstrapper().Kernel.GetAll(typeof(IHttpModule)).Cast<IHttpModule>().ToList();
            modules.ForEach(m => m.Init(context));
        }

        public void Dispose()
        {
            modules.ForEach(m => m.Dispose());
        }
    }

    // Would inject the kernel's services into the HttpApplication; MvcApplication asks for none.
    public sealed class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }

        public void Dispose() { }
    }

    // Would release the objects kept for one request; no binding here is kept per request.
    public sealed class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }

        public void Dispose() { }
    }
}
