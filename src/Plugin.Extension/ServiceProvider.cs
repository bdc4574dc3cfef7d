/*
 * Static holder for the Autofac container the plugin builds at startup.
 */
using Autofac;

namespace Plugin.Extension
{
    public static class ServiceProvider
    {
        public static IContainer Container { get; set; }
    }
}
