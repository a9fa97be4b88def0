namespace ClassIsland.UltraCodeShared;

/// <summary>
/// The option values that the pixel field and its palette read.
/// </summary>
public interface IUltraCodeTuning
{
    double AnimationOpacity { get; }
    double PixelIntensity { get; }
    double Saturation { get; }
    double Contrast { get; }
    double Brightness { get; }
    double CellSize { get; }
    double FlowSpeed { get; }
    bool CountdownDrain { get; }
}
