/*
 * Names one plugin instance; the private parameterless constructor leaves only the string
 * constructor for callers.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
	public sealed class PluginInstanceId : PrimitiveWrapper<string>
	{
		private PluginInstanceId() : base()
		{
		}

		public PluginInstanceId(string val) : base(val)
		{
		}
	}
}
