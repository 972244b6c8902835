/// <summary>
/// Ids of the in-app products. No product is known yet, so it holds none.
/// </summary>
public enum AVInAppID
{
}
