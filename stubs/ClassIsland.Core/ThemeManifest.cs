// Stand-in for the host SDK: what the host shows of an integrated theme.
namespace ClassIsland.Core.Models.XamlTheme;

public class ThemeManifest
{
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public string Description { get; set; } = "";
    public string Author { get; set; } = "";
    public string Version { get; set; } = "";
    public string Url { get; set; } = "";
}
