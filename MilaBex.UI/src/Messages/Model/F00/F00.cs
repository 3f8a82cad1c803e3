/*
 * Groups thirteen sub-models into one immutable object. Each is passed to the constructor and
 * exposed unchanged through a get-only property. Type names such as Shoes.Shoes resolve first
 * inside the F00 namespace. That makes Shoes, Tops, UniformLongSleeve, UniformPants and PartGroup
 * here the F00 types, not the same-named types under M00.
 */
namespace MilaBex.UI.Messages.Model.F00
{
	public sealed class F00 {
		public Accessory.Accessory Accessory {
			get;
		}
		public Casual1.Casual1 Casual1 {
			get;
		}
		public Casual2.Casual2 Casual2 {
			get;
		}
		public Casual3.Casual3 Casual3 {
			get;
		}
		public ClothingSet.ClothingSet ClothingSet {
			get;
		}
		public Formal1.Formal1 Formal1 {
			get;
		}
		public LongCoat.LongCoat LongCoat {
			get;
		}
		public Material.Material Material {
			get;
		}
		public PartGroup.PartGroup PartGroup {
			get;
		}
		public Shoes.Shoes Shoes {
			get;
		}
		public Tops.Tops Tops {
			get;
		}
		public UniformLongSleeve.UniformLongSleeve UniformLongSleeve {
			get;
		}
		public UniformPants.UniformPants UniformPants {
			get;
		}
		/// <summary>
		/// Arguments are stored without null checks, so a null sub-model only shows up when a
		/// caller reads through it. Each parameter has the same name as its property, which is why
		/// every assignment needs the this. prefix.
		/// </summary>
		public F00(Accessory.Accessory Accessory, Casual1.Casual1 Casual1, Casual2.Casual2 Casual2, Casual3.Casual3 Casual3, ClothingSet.ClothingSet ClothingSet, Formal1.Formal1 Formal1, LongCoat.LongCoat LongCoat, Material.Material Material, PartGroup.PartGroup PartGroup, Shoes.Shoes Shoes, Tops.Tops Tops, UniformLongSleeve.UniformLongSleeve UniformLongSleeve, UniformPants.UniformPants UniformPants) {
			this.Accessory = Accessory;
			this.Casual1 = Casual1;
			this.Casual2 = Casual2;
			this.Casual3 = Casual3;
			this.ClothingSet = ClothingSet;
			this.Formal1 = Formal1;
			this.LongCoat = LongCoat;
			this.Material = Material;
			this.PartGroup = PartGroup;
			this.Shoes = Shoes;
			this.Tops = Tops;
			this.UniformLongSleeve = UniformLongSleeve;
			this.UniformPants = UniformPants;
		}
	}
}
