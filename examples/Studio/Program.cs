// The studio's start (README, Starts): the host's part (examples/Host), then frames until the application quits.
// Usage: Studio [maxFrames]
using System;
using UnityEngine;
using UnityEngine.StandIn;

var maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
var viewModel = StudioHost.Start();
var frames = Engine.Run(maxFrames);
Console.WriteLine($"{frames} frames; active screen: {viewModel.GlobalBus.ScreenNavigation.ActiveScreen?.GetType().FullName}");
Application.Quit();
Engine.Run(10);
Console.WriteLine(Engine.HasQuit ? "quit" : "still running");
// Like the player, the host ends the process once the application has quit (worker threads end with it).
Environment.Exit(Engine.HasQuit ? 0 : 1);
