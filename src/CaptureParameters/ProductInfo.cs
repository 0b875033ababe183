namespace CaptureParameters
{
    /// <summary>
    /// These are compile-time constants, so assemblies that use them keep the values they were
    /// built with.
    /// </summary>
    internal static class ProductInfo
    {
        internal const string Company = "Brimeto Inc.";
        internal const string Product = "Brimeto Precision SDK";
        internal const string Copyright = "Copyright (c) 2016, Brimeto Inc.";
        /// <summary>
        /// AssemblyVersion and FileVersion are kept as separate values.
        /// </summary>
        internal const string AssemblyVersion = "2018.0.0.0";
        internal const string FileVersion = "2018.0.153.16647";
    }
}
