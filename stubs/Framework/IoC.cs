// Stand-in for the host's framework library: the service locator the host fills and extensions read.
using System;
using System.Collections.Generic;

namespace GalviZo.Common.DI
{
    public static class IoC
    {
        private static readonly Dictionary<Type, object> s_Services = new Dictionary<Type, object>();

        /// <summary>Called by the host to put a service in.</summary>
        public static void Register<T>(T service)
        {
            s_Services[typeof(T)] = service;
        }

        public static T Get<T>()
        {
            return (T)s_Services[typeof(T)];
        }
    }
}
