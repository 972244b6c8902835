/*
 * Holds one car object in a static field, readable from any script and kept across scene loads.
 */
using UnityEngine;

public static class RaceManagerStaticData
{
    public static GameObject SelectedCar;
}
