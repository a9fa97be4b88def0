/*
 * Holds the plugin's appearance and behaviour settings as one shared observable instance, which is
 * loaded from options.json in the plugin config folder and written back to it. Initialize must run
 * first: it fixes the file path, replaces Current with the deserialized copy when the file reads
 * cleanly, and then hooks every later property change to Save. Changes to saturation, contrast or
 * brightness also raise the static PaletteInvalidated event so that listeners can rebuild their
 * colours.
 */
using System;
using System.IO;
using System.Text.Json;
using CommunityToolkit.Mvvm.ComponentModel;
using ClassIsland.UltraCodeShared;

namespace ClassIsland.UltraCode;

public partial class UltraCodeOptions : ObservableObject, IUltraCodeTuning
{
    /// <summary>
    /// Initialize replaces this only when a saved file loads, so references taken before that call
    /// keep the default instance.
    /// </summary>
    public static UltraCodeOptions Current { get; private set; } = new();

    public static event EventHandler? PaletteInvalidated;

    /// <summary>
    /// Palette-affecting changes are saved, like any other, by the PropertyChanged handler that
    /// Initialize attaches; saving here wrote a half-read object while a file was being loaded.
    /// </summary>
    private void InvalidatePalette()
    {
        PaletteInvalidated?.Invoke(this, EventArgs.Empty);
    }

    // 外观 / 背景（调整后自动持久化）
    [ObservableProperty] private double _animationOpacity = 0.92;
    [ObservableProperty] private double _pixelIntensity = 1.95;
    [ObservableProperty] private double _saturation = 3.00;
    [ObservableProperty] private double _contrast = 1.45;
    [ObservableProperty] private double _brightness = 0.07;
    [ObservableProperty] private double _cellSize = 6.0;
    [ObservableProperty] private double _flowSpeed = 1.0;

    // 行为
    [ObservableProperty] private bool _countdownDrain = true;

    partial void OnSaturationChanged(double value) => InvalidatePalette();
    partial void OnContrastChanged(double value) => InvalidatePalette();
    partial void OnBrightnessChanged(double value) => InvalidatePalette();

    private static string? _configPath;
    private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = true };

    /// <summary>
    /// Each assignment that differs from the current value raises PropertyChanged and, after
    /// Initialize, a Save, so resetting eight changed values writes the file eight times. The
    /// saturation, contrast and brightness lines also raise PaletteInvalidated.
    /// </summary>
    public void Reset()
    {
        AnimationOpacity = 0.92;
        PixelIntensity = 1.95;
        Saturation = 3.00;
        Contrast = 1.45;
        Brightness = 0.07;
        CellSize = 6.0;
        FlowSpeed = 1.0;
        CountdownDrain = true;
    }

    /// <summary>插件初始化时调用：载入上次保存的选项。</summary>
    public static void Initialize(string pluginConfigFolder)
    {
        _configPath = Path.Combine(pluginConfigFolder, "options.json");
        try
        {
            if (File.Exists(_configPath))
            {
                var loaded = JsonSerializer.Deserialize<UltraCodeOptions>(File.ReadAllText(_configPath), JsonOptions);
                if (loaded != null) Current = loaded;
            }
        }
        catch (Exception)
        {
            // 配置损坏则使用默认值；实例已在字段级赋过默认。
        }

        Current.PropertyChanged += (_, _) => Current.Save();
        PaletteInvalidated?.Invoke(Current, EventArgs.Empty);
    }

    public void Save()
    {
        // Saving does nothing until Initialize has set the path.
        if (_configPath == null) return;
        try
        {
            var dir = Path.GetDirectoryName(_configPath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(_configPath, JsonSerializer.Serialize(this, JsonOptions));
        }
        catch (Exception)
        {
            // 忽略写入失败（如只读目录），不影响运行
        }
    }
}
