namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// A bridge object over a driver object, which it hands to the driver when it is passed back.
    /// </summary>
    public interface IProxyObjectHolder<T>
    {
        T ProxyObject { get; }

        void UpdateFromProxy();
    }
}
