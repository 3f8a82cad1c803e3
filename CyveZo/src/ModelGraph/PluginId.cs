/*
 * String-wrapped plugin identifier; outside code must supply a value because the parameterless
 * constructor is private.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
	public sealed class PluginId : PrimitiveWrapper<string>
	{
		private PluginId() : base()
		{
		}

		public PluginId(string val) : base(val)
		{
		}
	}
}
