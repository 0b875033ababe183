using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace CaptureParameters
{
  /// <summary>
  /// Wraps the brightness setting
  /// </summary>
  internal class BrightnessCaptureParameter : ICaptureParameterBrightness, IProxyObjectHolder<ICaptureParameterProxy>
  {
    /// <summary>
    /// Construct object
    /// </summary>
    /// <param name="proxyObject">Object holding the capture parameter class of the proxied api</param>
    public BrightnessCaptureParameter(ICaptureParameterProxy proxyObject)
    {
      ProxyObject = proxyObject;
    }

    /// <summary>
    /// Type of this parameter
    /// </summary>
    /// <remarks>CaptureParameterType.Brightness</remarks>
    public CaptureParameterType Type
    {
      get
      {
        return CaptureParameterType.Brightness;
      }
    }

    public int MinBrightness
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterBrightness(ProxyObject).getMinBrightness();
      }
    }

    public int MaxBrightness
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterBrightness(ProxyObject).getMaxBrightness();
      }
    }

    /// <summary>
    /// Brightness value; the driver refuses one outside MinBrightness to MaxBrightness.
    /// </summary>
    public int Brightness
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterBrightness(ProxyObject).getBrightness();
      }
      set
      {
        ICaptureParameterProxy.getCaptureParameterBrightness(ProxyObject).setBrightness(value);
      }
    }

    /// <summary>
    /// Wraps underlying proxy object
    /// </summary>
    public ICaptureParameterProxy ProxyObject { get; private set; }

    public void UpdateFromProxy()
    {
    }
  }
}
