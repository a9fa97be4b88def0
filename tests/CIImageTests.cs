using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media.Imaging;
using CIImage.Controls.Components;

namespace Tests;

public class CIImageTests
{
    [AvaloniaFact]
    public async Task SettingsControlChangesReachTheImageComponent()
    {
        var path = Path.GetFullPath("image.png");
        using (var png = new WriteableBitmap(new PixelSize(4, 3), new Vector(96, 96))) png.Save(path);
        var settingsControl = HostApp.OpenPage("图片");
        var advancedImage = HostApp.Window.Find<ImageComponent>().Single().Find<AdvancedImage>().Single();
        var image = (Image)advancedImage.Child!;

        settingsControl.Find<TextBox>().Single().Text = path;
        settingsControl.Find<Slider>().Single().Value = 8;
        for (var i = 0; i < 500 && image.Source == null; i++) await Task.Delay(10);
        Assert.Equal(new PixelSize(4, 3), ((Bitmap)image.Source!).PixelSize);
        Assert.Equal(new CornerRadius(8), ((Border)advancedImage.Parent!).CornerRadius);

        settingsControl.Find<TextBox>().Single().Text = "";
        Assert.Null(image.Source);
    }
}
