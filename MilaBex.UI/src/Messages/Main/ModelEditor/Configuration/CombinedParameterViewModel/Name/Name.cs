/*
 * Holds nine strings for combined parameters, each passed by position to the constructor and
 * stored in the get-only property of the same name. The values are kept exactly as passed, null
 * included.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Configuration.CombinedParameterViewModel.Name
{
    public sealed class Name
    {
        public string EyebrowAngle
        {
            get;
        }

        /// <summary>
        /// This EyebrowDistance is a separate value from the property of the same name in
        /// ParameterModel's name type. The two are stored independently and nothing here links
        /// them.
        /// </summary>
        public string EyebrowDistance
        {
            get;
        }

        public string EyebrowPosY
        {
            get;
        }

        public string EyebrowRotation
        {
            get;
        }

        public string EyeIrisSizeX
        {
            get;
        }

        public string EyeIrisSizeY
        {
            get;
        }

        public string GazeDistance
        {
            get;
        }

        /// <summary>
        /// GazeDistance2 and GazeDistance are independent strings. Both are adjacent string
        /// parameters, so swapping them at the call site compiles without complaint.
        /// </summary>
        public string GazeDistance2
        {
            get;
        }

        public string GazePosY
        {
            get;
        }

        public Name(string EyebrowAngle, string EyebrowDistance, string EyebrowPosY, string EyebrowRotation, string EyeIrisSizeX, string EyeIrisSizeY, string GazeDistance, string GazeDistance2, string GazePosY)
        {
            this.EyebrowAngle = EyebrowAngle;
            this.EyebrowDistance = EyebrowDistance;
            this.EyebrowPosY = EyebrowPosY;
            this.EyebrowRotation = EyebrowRotation;
            this.EyeIrisSizeX = EyeIrisSizeX;
            this.EyeIrisSizeY = EyeIrisSizeY;
            this.GazeDistance = GazeDistance;
            this.GazeDistance2 = GazeDistance2;
            this.GazePosY = GazePosY;
        }
    }
}
