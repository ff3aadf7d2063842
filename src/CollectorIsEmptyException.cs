using System;

namespace Image.NET
{
    /// <summary>
    /// Thrown by <see cref="Collector{T}.Current"/> when the collector holds no items.
    /// </summary>
    internal class CollectorIsEmptyException : Exception
    {
    }
}
