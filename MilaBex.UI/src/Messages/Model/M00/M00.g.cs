namespace MilaBex.UI.Messages.Model.M00
{
  public sealed class M00
  {
    public global::MilaBex.UI.Messages.Model.M00.Accessory.Accessory Accessory { get; }

    public global::MilaBex.UI.Messages.Model.M00.Casual1.Casual1 Casual1 { get; }

    public global::MilaBex.UI.Messages.Model.M00.Casual2.Casual2 Casual2 { get; }

    public global::MilaBex.UI.Messages.Model.M00.Casual3.Casual3 Casual3 { get; }

    public global::MilaBex.UI.Messages.Model.M00.ClothingSet.ClothingSet ClothingSet { get; }

    public global::MilaBex.UI.Messages.Model.M00.Formal1.Formal1 Formal1 { get; }

    public global::MilaBex.UI.Messages.Model.M00.LongCoat.LongCoat LongCoat { get; }

    public global::MilaBex.UI.Messages.Model.M00.Material.Material Material { get; }

    public global::MilaBex.UI.Messages.Model.M00.PartGroup.PartGroup PartGroup { get; }

    public global::MilaBex.UI.Messages.Model.M00.Shoes.Shoes Shoes { get; }

    public global::MilaBex.UI.Messages.Model.M00.Tops.Tops Tops { get; }

    public global::MilaBex.UI.Messages.Model.M00.UniformLongSleeve.UniformLongSleeve UniformLongSleeve { get; }

    public global::MilaBex.UI.Messages.Model.M00.UniformPants.UniformPants UniformPants { get; }

    public M00(global::MilaBex.UI.Messages.Model.M00.Accessory.Accessory Accessory, global::MilaBex.UI.Messages.Model.M00.Casual1.Casual1 Casual1, global::MilaBex.UI.Messages.Model.M00.Casual2.Casual2 Casual2, global::MilaBex.UI.Messages.Model.M00.Casual3.Casual3 Casual3, global::MilaBex.UI.Messages.Model.M00.ClothingSet.ClothingSet ClothingSet, global::MilaBex.UI.Messages.Model.M00.Formal1.Formal1 Formal1, global::MilaBex.UI.Messages.Model.M00.LongCoat.LongCoat LongCoat, global::MilaBex.UI.Messages.Model.M00.Material.Material Material, global::MilaBex.UI.Messages.Model.M00.PartGroup.PartGroup PartGroup, global::MilaBex.UI.Messages.Model.M00.Shoes.Shoes Shoes, global::MilaBex.UI.Messages.Model.M00.Tops.Tops Tops, global::MilaBex.UI.Messages.Model.M00.UniformLongSleeve.UniformLongSleeve UniformLongSleeve, global::MilaBex.UI.Messages.Model.M00.UniformPants.UniformPants UniformPants)
    {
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
