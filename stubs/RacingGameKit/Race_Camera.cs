// Stand-in for Racing Game Kit's race camera: keeps which of its views is in use and its settings;
// nothing is rendered.
using UnityEngine;

namespace RacingGameKit
{
    public class GameCameraSettings
    {
        public float CameraAngle;
    }

    public class Race_Camera : MonoBehaviour
    {
        public GameCameraSettings GameCameraSettings = new GameCameraSettings();
        public string[] CameraViews = { "Chase", "Far", "Cockpit" };
        public int CurrentCamera;

        public void ChangeCamera()
        {
            CurrentCamera = (CurrentCamera + 1) % CameraViews.Length;
        }
    }
}
