/*
 * Empty class whose base type has MvvmCross startup load the download cache plugin.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.DownloadCache;

namespace Misania.Droid.Bootstrap
{
    public class DownloadCachePluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
