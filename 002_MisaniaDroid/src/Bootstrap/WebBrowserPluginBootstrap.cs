/*
 * Empty class whose base type has MvvmCross startup load the web browser plugin.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.WebBrowser;

namespace Misania.Droid.Bootstrap
{
    public class WebBrowserPluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
