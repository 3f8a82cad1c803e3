using System;

namespace VRoid.App.Shop
{
    /// <summary>The price charged for an order is not the price the user agreed to.</summary>
    public sealed class WrongPriceException : Exception
    {
        public WrongPriceException() : base("The purchase price differs from the requested price.")
        {
        }
    }
}
