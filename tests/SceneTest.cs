using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's objects and services are shared, so scenes are played one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the start's scene for a test and reads what it prints; at the end the scene is turned
/// off, so that it no longer runs in later tests' frames.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter printed = new StringWriter();
    protected readonly Scene scene = new Scene();

    protected SceneTest()
    {
        Console.SetOut(printed);
    }

    protected void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame(1f / 30);
        }
    }

    protected void Down(string id)
    {
        scene.Find(id).SendMessage("OnMouseDown");
    }

    protected void Up(string id)
    {
        scene.Find(id).SendMessage("OnMouseUp");
    }

    protected void Tap(string id)
    {
        Down(id);
        Up(id);
    }

    protected int Count(string text)
    {
        return printed.ToString().Split(text).Length - 1;
    }

    public void Dispose()
    {
        foreach (GameObject made in scene.objects)
        {
            made.SetActive(false);
        }
    }
}
