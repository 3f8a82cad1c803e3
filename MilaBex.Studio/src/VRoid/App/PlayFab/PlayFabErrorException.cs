/*
 * Wraps a game-service error in an exception; the message is the error's report and Error keeps
 * the error itself.
 */
using System;
using PlayFab;

namespace VRoid.App.PlayFab
{
    /// <summary>A game-service error carried as an exception.</summary>
    public sealed class PlayFabErrorException : Exception
    {
        public PlayFabError Error { get; }

        public PlayFabErrorException(PlayFabError error) : base(error?.GenerateErrorReport())
        {
            Error = error;
        }
    }
}
