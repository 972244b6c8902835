/// <summary>
/// Scaling modes: width only, height only, both, or no scaling.
/// </summary>
public enum AVScaleType
{
    Width = 0,
    Height = 1,
    Both = 2,
    NoScale = 3,
}
