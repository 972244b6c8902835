/// <summary>
/// Ad placement bit flags: top, bottom, left, right and center each take one bit, and the combined
/// values pair them, so BottomLeft is 2|4 = 6.
/// </summary>
public enum AVAdPositionConfiguration
{
    eAdConfigTop = 1,
    eAdConfigBottom = 2,
    eAdConfigLeft = 4,
    eAdConfigRight = 8,
    eAdConfigCenter = 16,
    eAdConfigBottomLeft = eAdConfigBottom | eAdConfigLeft,
    eAdConfigBottomRight = eAdConfigBottom | eAdConfigRight,
    eAdConfigBottomCenter = eAdConfigBottom | eAdConfigCenter,
    eAdConfigTopLeft = eAdConfigTop | eAdConfigLeft,
    eAdConfigTopRight = eAdConfigTop | eAdConfigRight,
    eAdConfigTopCenter = eAdConfigTop | eAdConfigCenter,
}
