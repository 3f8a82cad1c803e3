/*
 * Holds two strings, Hi and Low, set once. It has the same shape as the other Shoes classes but is
 * a distinct type.
 */
namespace MilaBex.UI.Messages.Model.M00.Casual1.Shoes
{
	public sealed class Shoes {
		public string Hi {
			get;
		}
		public string Low {
			get;
		}
		public Shoes(string Hi, string Low) {
			this.Hi = Hi;
			this.Low = Low;
		}
	}
}
