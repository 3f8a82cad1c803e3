/*
 * InvalidOperationException subtype holding only a message; base-type catch handlers also catch
 * it.
 */
using System;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    public class ConversionSkippedException : InvalidOperationException
    {
        public ConversionSkippedException(string message) : base(message) { }
    }
}
