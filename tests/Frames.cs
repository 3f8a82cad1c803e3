using System;
using System.IO;
using UnityEngine.StandIn;
using Xunit;

/// <summary>What the job tests share: frames run until a job's work is done, and folders of their own.</summary>
static class Frames
{
    // Runs the engine's frames while the condition holds (at most a minute), then asserts that it no longer does.
    public static void RunFramesWhile(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow.AddMinutes(1);
        while (condition() && DateTime.UtcNow < deadline)
        {
            Engine.RunFrame(0.016f);
            System.Threading.Thread.Sleep(1);
        }
        Assert.False(condition());
    }

    public static string TempDirectory() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Tests", Path.GetRandomFileName())).FullName;
}
