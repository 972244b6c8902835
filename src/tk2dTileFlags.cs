/// <summary>
/// Flags for flipping and quarter-turn rotation of a tile, placed in bits 24 to 26 so they can be
/// combined by OR.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
    None = 0x00000000,
    FlipX = 0x01000000,
    FlipY = 0x02000000,
    Rot90 = 0x04000000,
}
