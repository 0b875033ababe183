/*
 * Adapts a driver frame proxy to the IFrame interface. It translates the driver's frame type into
 * the application's FrameType through a two-way mapping table. The wrapper reads the proxy on each
 * access and holds no copied state.
 */
using Brimeto.ContractsProxy.Bridge;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge.Utilities.Frame
{
    /// <summary>
    /// A driver frame as an IFrame.
    /// </summary>
    public class Frame : IFrame, IProxyObjectHolder<IFrameProxy>
    {
        /// <summary>
        /// Each Add pairs one application frame type with its driver value. The FrameType property
        /// looks the pair up in the value-to-key direction.
        /// </summary>
        public class FrameTypeMap : MappingTable<FrameTypeMap, FrameType, FrameTypeProxy>
        {
            protected override void Fill()
            {
                Add(FrameType.Rectangle, FrameTypeProxy.FT_Rectangle);
                Add(FrameType.Horizon, FrameTypeProxy.FT_Horizon);
                Add(FrameType.FullDome, FrameTypeProxy.FT_FullDome);
            }
        }

        private Frame(IFrameProxy proxy)
        {
            ProxyObject = proxy;
        }

        /// <summary>
        /// Null for a null driver frame.
        /// </summary>
        public static IFrame MapFrame(IFrameProxy proxy)
        {
            return (proxy == null) ? null : new Frame(proxy);
        }

        public FrameType FrameType
        {
            get { return FrameTypeMap.Map.MapValueToKey(ProxyObject.getFrameType()); }
        }

        public IFrameProxy ProxyObject { get; private set; }

        /// <summary>
        /// Left empty because FrameType queries the proxy on every read, so there is nothing to
        /// refresh.
        /// </summary>
        public void UpdateFromProxy()
        {
        }
    }
}
