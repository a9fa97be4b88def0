// Stand-in for the host SDK: loads and saves JSON config files.
using System.Text.Json;

namespace ClassIsland.Shared.Helpers;

public static class ConfigureFileHelper
{
    /// <summary>
    /// A missing file gives a new object, which is written to the path; a file that does not parse gives a new object.
    /// </summary>
    public static T LoadConfig<T>(string path) where T : new()
    {
        if (!File.Exists(path))
        {
            var created = new T();
            SaveConfig(path, created);
            return created;
        }
        try
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(path)) ?? new T();
        }
        catch (JsonException)
        {
            return new T();
        }
    }

    public static void SaveConfig<T>(string path, T o)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path))!);
        File.WriteAllText(path, JsonSerializer.Serialize(o));
    }
}
