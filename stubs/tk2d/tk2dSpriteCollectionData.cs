// Stand-in for 2D Toolkit's sprite collection asset, which only the tk2dRuntime interface names.
public class tk2dSpriteCollectionData
{
}
