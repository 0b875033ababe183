/*
 * Adapts a driver capture-parameter proxy to the frame capture-parameter interface. Frame types
 * are read from the proxy's vector and translated through FrameBridge.FrameTypeMap, and new frames
 * are created by mapping the requested type back to its driver value. The current frame is fetched
 * lazily and cached in _frame. On first read the getter writes the fetched frame, or a clone of
 * the default frame, back to the proxy. The setter accepts only frames that hold an IFrameProxy,
 * so the driver object can be passed straight through.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Common.Bridge.Utilities.Frame;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using System.Linq;
using FrameBridge = Brimeto.Ssi.DriverProxy.Common.Bridge.Utilities.Frame.Frame;


namespace CaptureParameters
{
    class CaptureParameterFrameAdapter : ICaptureParameterFrame, IProxyObjectHolder<ICaptureParameterProxy>
    {
        public CaptureParameterFrameAdapter(ICaptureParameterProxy proxyObject)
        {
            ProxyObject = proxyObject;
        }

        #region ICaptureParameter Members

        public CaptureParameterType Type
        {
            get { return CaptureParameterType.Frame; }
        }

        #endregion

        #region ICaptureParameterFrame Members
        public IEnumerable<FrameType> ListAllFrameTypes()
        {
			// As an iterator, nothing is queried until enumeration starts, and each enumeration
			// asks the proxy again; the using block disposes the driver enumerator even when the
			// caller stops early.
			using (FrameTypeVector.FrameTypeVectorEnumerator enumerator = this.ProxyObject.getCaptureParameterFrame().
																  listAllFrameTypes().GetEnumerator())
			{
				while (enumerator.MoveNext()) {
					
					yield return FrameBridge.FrameTypeMap.Map.MapValueToKey (enumerator.Current);
				}
			}

		}

        public IFrame CreateFrame(FrameType frameType)
        {
            // Each call walks the full type list from the proxy, so an unsupported type is
            // rejected before createFrame is reached.
            if (!ListAllFrameTypes().Contains(frameType))
            {
                throw new System.ArgumentException("Unsupported frame type.");
            }
            return FrameBridge.MapFrame(ProxyObject.getCaptureParameterFrame().createFrame(FrameBridge.FrameTypeMap.Map.MapKeyToValue(frameType)));
        }

        /// <summary>
        /// Stays null until the first read of Frame or the first set.
        /// </summary>
        IFrame _frame = null;
        public IFrame Frame
        {
            get
            {
                // Once cached, later reads never consult the proxy again, and UpdateFromProxy has
                // an empty body, so it does not clear this cache.
                if (_frame == null)
                {
                    var proxyFrame = ProxyObject.getCaptureParameterFrame().getFrame();
                    if (null == proxyFrame)
                    {
                        // Need to clone the default frame so it does not default to entire captured field of view
                        // This is very dependent on driver specific IFrameProxy capabilities
                        proxyFrame = ProxyObject.getCaptureParameterFrame().getDefaultFrame().clone();
                    }

                    // Writing back makes the driver hold the same frame object the wrapper
                    // returns, including a freshly cloned default.
                    ProxyObject.getCaptureParameterFrame().setFrame(proxyFrame);

                    _frame = FrameBridge.MapFrame(proxyFrame);
                }
                return _frame;
            }
            set
            {
                // Only wrappers holding a driver IFrameProxy can be set, because setFrame needs
                // that underlying proxy object.
                var nativeFrame = value as IProxyObjectHolder<IFrameProxy>;
                if (nativeFrame == null)
                {
                    throw new System.ArgumentException("Unknown IFrame subclass");
                }
                _frame = value;
                ProxyObject.getCaptureParameterFrame().setFrame(nativeFrame.ProxyObject);
            }
        }

        #endregion

        #region IProxyObjectHolder<ICaptureParameterProxy> Members

        public ICaptureParameterProxy ProxyObject { get; private set;}
        #endregion

        public void UpdateFromProxy()
        {
        }
    }
}
