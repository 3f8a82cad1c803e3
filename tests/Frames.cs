using System;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Each test ends as its process would (Frames.EndStart), so that no test reads what an earlier one's start left.
[assembly: Frames.EndStart]

/// <summary>What the job tests share: frames run until a job's work is done, folders of their own, and the end of a start.</summary>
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

    // After each test, what a start sets process-wide goes back to what a new process has: the engine's objects and
    // posted work, the main thread that Forms sends view work to, the view models that listen for a change of
    // language (only a finalizer removes them), and the data and shipped-data folders.
    internal sealed class EndStartAttribute : Xunit.Sdk.BeforeAfterTestAttribute
    {
        private static readonly string s_dataRoot = Application.dataRoot;

        public override void After(System.Reflection.MethodInfo methodUnderTest)
        {
            Engine.Reset();
            Mux.Forms.mainThread = null;
            MilaBex.UI.Messages.Messages.OnMessagesLanguageChange = null;
            Application.dataRoot = s_dataRoot;
            Application.streamingAssetsPath = null;
        }
    }

    // Clicks an object as the event system does: its pointer-click handlers take a left click (none on an inactive
    // object, and a non-interactable button ignores it) with the pointer at its rect's centre; then a frame runs. A pointer
    // must reach it (AssertOnScreen).
    public static void Click(GameObject target)
    {
        AssertOnScreen(target);
        var data = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        var corners = Corners(target.transform);
        Input.mousePosition = data.position = (corners[0] + corners[2]) / 2;
        Assert.True(UnityEngine.EventSystems.ExecuteEvents.Execute(target, data, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler), target.name + " takes no click");
        Engine.RunFrame(0.016f);
    }

    // Asserts that a pointer can reach the object: its laid-out rect has a non-zero size and lies inside the screen.
    public static void AssertOnScreen(GameObject target)
    {
        var path = target.name;
        for (var t = target.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        Assert.True(target.transform is RectTransform, path + " has no rect");
        var corners = Corners(target.transform);
        Vector2 min = corners[0], max = corners[2];
        Assert.True(max.x - min.x >= 1f && max.y - min.y >= 1f, $"{path} is {max.x - min.x}x{max.y - min.y}");
        Assert.True(min.x >= -0.5f && min.y >= -0.5f && max.x <= Screen.width + 0.5f && max.y <= Screen.height + 0.5f,
            $"{path} lies at ({min.x}, {min.y})-({max.x}, {max.y}), outside the {Screen.width}x{Screen.height} screen");
    }

    // A laid-out rect's corners on the screen: bottom left, top left, top right, bottom right.
    public static Vector3[] Corners(Transform rect)
    {
        var corners = new Vector3[4];
        ((RectTransform)rect).GetWorldCorners(corners);
        return corners;
    }

    public static string TempDirectory() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Tests", Path.GetRandomFileName())).FullName;
}
