// The transferable tool's start (README, Starts): the host's part (examples/Host), then frames.
// Usage: TransferableTool [maxFrames]
using System;
using System.Linq;
using UnityEngine.StandIn;

var maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
var viewModel = ToolHost.Start();
var frames = Engine.Run(maxFrames);
Console.WriteLine($"{frames} frames; active panel: {viewModel?.ActivePanel.DisplayName} of {string.Join(", ", viewModel?.Panels.Select(p => p.DisplayName) ?? new string[0])}");
