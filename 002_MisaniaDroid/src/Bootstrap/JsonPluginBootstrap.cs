/*
 * Empty class whose base type has MvvmCross startup load the JSON plugin.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Json;

namespace Misania.Droid.Bootstrap
{
    public class JsonPluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
