/*
 * Holds a second immutable tree of UI strings: UI splits into Scripts and View, and each branch
 * ends in small classes that carry one string apiece. As in the other trees, every property is
 * get-only and fixed in its constructor, so the tree is assembled from the leaves upward, and
 * nulls are stored without any check.
 */
namespace MilaBex.UI.Messages.UI
{
  public sealed class UI
  {
    public global::MilaBex.UI.Messages.UI.Scripts.Scripts Scripts { get; }
    public global::MilaBex.UI.Messages.UI.View.View View { get; }
    /// <summary>
    /// Scripts comes before View in the parameter list, and because the two have distinct types,
    /// the compiler catches a swap.
    /// </summary>
    public UI(global::MilaBex.UI.Messages.UI.Scripts.Scripts Scripts, global::MilaBex.UI.Messages.UI.View.View View)
    {
      this.Scripts = Scripts;
      this.View = View;
    }
  }
}

namespace MilaBex.UI.Messages.UI.View
{
  public sealed class View
  {
    public global::MilaBex.UI.Messages.UI.View.AccountField.AccountField AccountField { get; }
    public global::MilaBex.UI.Messages.UI.View.ColorPicker.ColorPicker ColorPicker { get; }
    /// <summary>
    /// Both children are View-side classes. The AccountField in this namespace is a different type
    /// from the Scripts-side AccountField below, even though the names match.
    /// </summary>
    public View(global::MilaBex.UI.Messages.UI.View.AccountField.AccountField AccountField, global::MilaBex.UI.Messages.UI.View.ColorPicker.ColorPicker ColorPicker)
    {
      this.AccountField = AccountField;
      this.ColorPicker = ColorPicker;
    }
  }
}

namespace MilaBex.UI.Messages.UI.View.ColorPicker
{
  public sealed class ColorPicker
  {
    public string HashCharacter { get; }
    public ColorPicker(string HashCharacter)
    {
      this.HashCharacter = HashCharacter;
    }
  }
}

namespace MilaBex.UI.Messages.UI.View.AccountField
{
  /// <summary>
  /// This AccountField carries CoinDummy, while its Scripts-side namesake carries BuyCoin; the two
  /// types share no base class and can't stand in for each other.
  /// </summary>
  public sealed class AccountField
  {
    public string CoinDummy { get; }
    public AccountField(string CoinDummy)
    {
      this.CoinDummy = CoinDummy;
    }
  }
}

namespace MilaBex.UI.Messages.UI.Scripts
{
  /// <summary>
  /// The Scripts branch mirrors the View branch, but its View type is a separate class from
  /// global::MilaBex.UI.Messages.UI.View.View.
  /// </summary>
  public sealed class Scripts
  {
    public global::MilaBex.UI.Messages.UI.Scripts.View.View View { get; }
    public Scripts(global::MilaBex.UI.Messages.UI.Scripts.View.View View)
    {
      this.View = View;
    }
  }
}

namespace MilaBex.UI.Messages.UI.Scripts.View
{
  public sealed class View
  {
    public global::MilaBex.UI.Messages.UI.Scripts.View.AccountField.AccountField AccountField { get; }
    public global::MilaBex.UI.Messages.UI.Scripts.View.AccountFieldTransform.AccountFieldTransform AccountFieldTransform { get; }
    public View(global::MilaBex.UI.Messages.UI.Scripts.View.AccountField.AccountField AccountField, global::MilaBex.UI.Messages.UI.Scripts.View.AccountFieldTransform.AccountFieldTransform AccountFieldTransform)
    {
      this.AccountField = AccountField;
      this.AccountFieldTransform = AccountFieldTransform;
    }
  }
}

namespace MilaBex.UI.Messages.UI.Scripts.View.AccountFieldTransform
{
  /// <summary>
  /// AccountFieldTransform and the Scripts-side AccountField each hold their own BuyCoin string,
  /// set by separate constructor arguments, so changing one text leaves the other as it was.
  /// </summary>
  public sealed class AccountFieldTransform
  {
    public string BuyCoin { get; }
    public AccountFieldTransform(string BuyCoin)
    {
      this.BuyCoin = BuyCoin;
    }
  }
}

namespace MilaBex.UI.Messages.UI.Scripts.View.AccountField
{
  public sealed class AccountField
  {
    public string BuyCoin { get; }
    public AccountField(string BuyCoin)
    {
      this.BuyCoin = BuyCoin;
    }
  }
}
