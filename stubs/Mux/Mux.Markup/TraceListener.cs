// Stands in for Mux's TraceListener: trace and debug output written to the engine's log.
using System.Text;

namespace Mux
{
    /// <summary>
    /// Buffers Write text until WriteLine, then logs the joined line; Fail logs an error.
    /// </summary>
    public class TraceListener : System.Diagnostics.TraceListener
    {
        private readonly StringBuilder _line = new StringBuilder();

        public override void Write(string message)
        {
            lock (_line) _line.Append(message);
        }

        public override void WriteLine(string message)
        {
            string line;
            lock (_line)
            {
                line = _line.Append(message).ToString();
                _line.Clear();
            }
            UnityEngine.Debug.Log(line);
        }

        public override void Fail(string message, string detailMessage) =>
            UnityEngine.Debug.LogError(detailMessage == null ? message : message + "\n" + detailMessage);
    }
}
