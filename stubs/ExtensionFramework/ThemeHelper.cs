// Stand-in for the host review program's extension framework: the host applies its colour theme
// to an extension's window; with no host theme the stand-in leaves the window's own colours.
using System.Windows;

namespace LightningReview.ExtensionFramework
{
    public static class ThemeHelper
    {
        public static void SetThemeColor(Window window)
        {
        }
    }
}
