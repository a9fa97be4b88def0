// Stand-in for the ClassIsland 2 host program's settings service: loads Settings.json and saves it on change.
using ClassIsland.Shared.Helpers;

namespace ClassIsland.Services;

public class SettingsService
{
    private const string Path = "Settings.json";

    public Models.Settings Settings { get; set; } = ConfigureFileHelper.LoadConfig<Models.Settings>(Path);

    public SettingsService() => Settings.PropertyChanged += (_, _) => ConfigureFileHelper.SaveConfig(Path, Settings);
}
