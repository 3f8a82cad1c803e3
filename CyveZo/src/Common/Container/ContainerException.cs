/*
 * Abstract base for container exceptions; only subclasses can construct it, and they must supply a
 * message.
 */
using System;

namespace CyveZo.Common.Container
{
    public abstract class ContainerException : Exception
    {
        protected ContainerException(string message) : base(message)
        {
        }
    }
}
