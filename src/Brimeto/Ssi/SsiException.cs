using System;

namespace Brimeto.Ssi
{
    /// <summary>
    /// Raised for a call that the driver or the proxy refuses.
    /// </summary>
    public class SsiException : Exception
    {
        public SsiException(string message)
            : base(message)
        {
        }
    }
}
