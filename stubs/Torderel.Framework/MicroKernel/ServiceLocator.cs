// Stand-in for the vendor framework's MicroKernel service locator: the current locator hands out the instances of the
// service provider it was made with (ServiceLocator.Current.GetInstance<T>()).
namespace Torderel.Framework.MicroKernel
{
    using System;

    public class ServiceLocator
    {
        private readonly IServiceProvider provider;

        public ServiceLocator(IServiceProvider provider)
        {
            this.provider = provider;
        }

        public static ServiceLocator Current { get; set; }

        public T GetInstance<T>() => (T)this.provider.GetService(typeof(T));
    }
}
