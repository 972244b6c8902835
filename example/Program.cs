// The start: does the host's part. It builds the scene, then reads one command a line, runs one
// frame of 1/30 s after each and prints a line of state.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Every frame advances game time by this step, so thirty frames make one second.
const float frameTime = 1f / 30;
const string help = "commands: down ID, up ID, tap ID, tilt X, frames N (ID: ad, close or a button id: {0})";

Scene scene = new Scene();
// One frame before the first command runs each behaviour's Start, so the first printed state
// already shows the screens as the scripts set them.
PlayerLoop.RunFrame(frameTime);
PrintState();

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting into at most two parts keeps ids with spaces whole: "tap Steer Left" gives the
    // command "tap" and the argument "Steer Left".
    string[] words = line.Trim().Split(' ', 2);
    string argument = words.Length > 1 ? words[1].Trim() : "";
    // Find gives null for an unknown name, which sends down, up or tap to the help text.
    GameObject target = scene.Find(argument);
    float number;
    bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    int frames = 1;

    // down sends only OnMouseDown and up only OnMouseUp, so a button can stay held across frames;
    // tap sends both in that order.
    if ((words[0] == "down" || words[0] == "up" || words[0] == "tap") && target != null)
    {
        if (words[0] != "up")
        {
            target.SendMessage("OnMouseDown");
        }
        if (words[0] != "down")
        {
            target.SendMessage("OnMouseUp");
        }
    }
    else if (words[0] == "tilt" && isNumber)
    {
        Input.acceleration = new Vector3(number, 0, 0);
    }
    else if (words[0] == "frames" && isNumber && number >= 0)
    {
        // Runs N + 1 frames, the one every command gets plus N; the cast drops a fraction, so
        // "frames 2.7" runs 3.
        frames += (int)number;
    }
    else
    {
        // A bad command or argument prints the help and runs no frame.
        Console.WriteLine(help, string.Join(", ", Scene.ButtonIds));
        continue;
    }

    for (int i = 0; i < frames; i++)
    {
        PlayerLoop.RunFrame(frameTime);
    }
    PrintState();
}

void PrintState()
{
    List<string> screens = new List<string>();
    foreach (GameObject screen in new GameObject[] { scene.control.world, scene.control.door, scene.control.mainMenu, scene.control.splashScreen, scene.control.controlScreen, scene.control.controls, scene.control.steeringWheel })
    {
        if (screen.activeSelf)
        {
            screens.Add(screen.name);
        }
    }
    MeshRenderer adRenderer = scene.ad.GetComponent<MeshRenderer>();
    AnimationClip clip = scene.bunny.animation.clip;
    Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
        "[{0}] gear {1} throttle {2:F2} brake {3:F0} steer {4:F2} nitro {5} lights {6}/{7} car {8} camera {9} angle {10} | ad {11}{12} scale {13} | rabbit {14}",
        string.Join(", ", screens), scene.car.GearAuto, scene.car.throttle, scene.car.brake, scene.car.steer, scene.car.UseNitro ? "on" : "off",
        scene.control.brakeLight.activeSelf ? "brake" : "-", scene.control.reverseLight.activeSelf ? "reverse" : "-", scene.car.transform.position,
        scene.raceCam.CameraViews[scene.raceCam.CurrentCamera], scene.raceCam.GameCameraSettings.CameraAngle,
        adRenderer.material.mainTexture.name, adRenderer.enabled ? "" : " (hidden)", scene.ad.transform.localScale, clip == null ? "-" : clip.name));
}
