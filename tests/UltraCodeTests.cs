/*
 * Drives the plug-in inside the headless host: the tests open its settings page, move sliders and
 * press reset, and check that options reach the JSON file and survive restarts. They also check
 * how the palette responds to saturation and accent colour, and sample rendered pixels to see the
 * countdown drain. All tests share UltraCodeOptions.Current and the options file.
 */
using System.Runtime.InteropServices;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Media;
using ClassIsland.Controls;
using ClassIsland.Core.Controls;
using ClassIsland.UltraCode;
using ClassIsland.UltraCodeShared;

namespace Tests;

public class UltraCodeTests
{
    /// <summary>
    /// Relative to the current directory, which the host sets to a fresh temporary folder.
    /// </summary>
    private const string OptionsFile = "Config/Plugins/ClassIsland.UltraCode/options.json";

    [AvaloniaFact]
    public void PageChangesAreSavedAndSurviveTwoRestarts()
    {
        var sliders = HostApp.OpenPage("像素流动").Find<Slider>();
        // Sliders are taken in visual-tree order, so the assertions below expect index 2 to set
        // Saturation and index 5 to set CellSize.
        sliders[2].Value = 1;
        sliders[5].Value = 10;
        Assert.Contains("\"CellSize\": 10", File.ReadAllText(OptionsFile));

        // Starting twice means the values must be loaded and saved again two times without loss.
        HostApp.App.Start();
        HostApp.App.Start();
        Assert.Equal(1, UltraCodeOptions.Current.Saturation);
        Assert.Equal(10, UltraCodeOptions.Current.CellSize);
    }

    [AvaloniaFact]
    public void ResetRestoresTheDefaultsAndTheirColours()
    {
        // A first click sets a known state, because earlier tests may have changed the shared
        // options.
        var reset = HostApp.OpenPage("像素流动").Find<Button>().Single(b => b.Content is IconText { Text: "恢复默认值" });
        reset.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        var defaults = UltraCodePalette.Get(Colors.Teal).Steps;

        UltraCodeOptions.Current.Contrast = 2;
        UltraCodeOptions.Current.CellSize = 12;
        reset.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        Assert.Equal(6, UltraCodeOptions.Current.CellSize);
        Assert.Contains("\"Contrast\": 1.45", File.ReadAllText(OptionsFile));
        Assert.Equal(defaults.Select(b => b.Color), UltraCodePalette.Get(Colors.Teal).Steps.Select(b => b.Color));
    }

    [AvaloniaFact]
    public void PaletteFollowsSaturationAndTheAccentColour()
    {
        _ = HostApp.Window;
        UltraCodeOptions.Current.Saturation = 3;
        var vivid = UltraCodePalette.Get(Colors.Teal).Steps[3].Color;

        UltraCodeOptions.Current.Saturation = 0;
        var grey = UltraCodePalette.Get(Colors.Teal).Steps[3].Color;
        Assert.NotEqual(vivid, grey);
        Assert.True(grey.R == grey.G && grey.G == grey.B);
        Assert.NotEqual(grey, UltraCodePalette.Get(Colors.Orange).Steps[3].Color);
    }

    [AvaloniaFact]
    public async Task BodyBandDrainsWithTheCountdownOnlyWhileCountdownDrainIsOn()
    {
        var window = HostApp.Window;
        var line = window.Find<MainWindowLine>().Single();
        Assert.Equal(2, line.Find<PixelFlowField>().Length);
        // Reset clears changes left by other tests.
        UltraCodeOptions.Current.Reset();
        UltraCodeOptions.Current.PixelIntensity = 0;

        line.IsOverlayOpen = true;
        line.CountdownProgressValue = 0.5;
        // At progress 0.5 the drained band should differ between x=900 and x=100, and with the
        // overlay closed it should match x=900.
        var drained = await PixelAsync(window, 900, 24);
        Assert.NotEqual(drained, await PixelAsync(window, 100, 24));
        UltraCodeOptions.Current.CountdownDrain = false;
        var whole = await PixelAsync(window, 900, 24);
        line.IsOverlayOpen = false;
        var none = await PixelAsync(window, 900, 24);
        Assert.Equal(none, drained);
        Assert.NotEqual(none, whole);
    }

    /// <summary>
    /// Reads a pixel of the window once the field has had time to draw a few frames.
    /// </summary>
    private static async Task<int> PixelAsync(Window window, int x, int y)
    {
        await Task.Delay(150);
        using var frame = window.CaptureRenderedFrame()!;
        using var buffer = frame.Lock();
        // Offset is row times RowBytes plus four bytes per pixel, e.g. 24*RowBytes+3600 for
        // (900,24).
        return Marshal.ReadInt32(buffer.Address, y * buffer.RowBytes + x * 4);
    }
}
