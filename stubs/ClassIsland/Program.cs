// Stand-in for the ClassIsland 2 host program, which no registry serves: it loads the three plug-ins, shows their
// pages, components and theme, and raises their events. Only what the plug-ins use is here.
using Avalonia;

namespace ClassIsland;

public static class Program
{
    [STAThread]
    public static void Main(string[] args) =>
        AppBuilder.Configure<App>().UsePlatformDetect().StartWithClassicDesktopLifetime(args);
}
