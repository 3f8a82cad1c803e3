// The transferable tool's start (README, Starts): the host's part (the build's assets from examples/Host, the scene's
// objects with their serialized fields, the load hooks, Awake, Start) and frames. Usage: TransferableTool [maxFrames]
using System;
using System.Linq;
using MilaBex.Tools.Transferable;
using MilaBex.UI;
using UnityEngine;
using UnityEngine.StandIn;

var maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
var tool = typeof(MainViewModel).Assembly;

Component main = null;
Engine.Start(() =>
{
    var resources = Host.Resources();
    var compositionRenderer = new GameObject("Main Camera").AddComponent<CompositionRenderer>();
    main = new GameObject("TransferableToolMain").AddComponent(tool.GetType("MilaBex.Tools.Transferable.TransferableToolMain"));
    Host.Set(main, "_resources", resources);
    Host.Set(main, "_compositionRenderer", compositionRenderer);
    Host.Set(main, "_avatarCamera", Host.AvatarCamera(resources));
    Host.Set(main, "_animatorController", new RuntimeAnimatorController());
}, tool, typeof(BindableResources).Assembly);

var viewModel = Host.Get<MainViewModel>(main, "_mainViewModel");
var frames = Engine.Run(maxFrames);
Console.WriteLine($"{frames} frames; active panel: {viewModel?.ActivePanel.DisplayName} of {string.Join(", ", viewModel?.Panels.Select(p => p.DisplayName) ?? new string[0])}");
