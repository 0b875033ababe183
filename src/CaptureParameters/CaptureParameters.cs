using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

// ReSharper disable once CheckNamespace
namespace CaptureParameters
{
  /// <summary>
  /// Wraps the driver's image format setting and maps between managed format types and driver
  /// format types.
  /// </summary>
  internal class ImageFormatCaptureParameter : ICaptureParameterImageFormat, IProxyObjectHolder<ICaptureParameterProxy>
  {
    private IImageFormat _cachedImageFormat;
    private readonly ICaptureParameterProxy _proxyObject;

    public CaptureParameterType Type
    {
      get
      {
        return CaptureParameterType.ImageFormat;
      }
    }

    public ImageFormatCaptureParameter(ICaptureParameterProxy proxyObject)
    {
      _proxyObject = proxyObject;
    }

    public IEnumerable<ImageFormatType> ListSupportedImageFormatTypes()
    {
      // The list is read from the driver on each enumeration, because this is an iterator and
      // nothing is kept between runs.
      var types = ExpectedCaptureParameter.listSupportedImageFormatTypes();
      foreach (var type in types)
      {
        // Each driver value is mapped back to its managed key; a value that has no entry in the
        // table goes to MapValueToKey as it stands.
        yield return MappingTable<ImageFormat.ImageFormatTypeMap, ImageFormatType, ImageFormatTypeProxy>.Map.MapValueToKey(type);
      }
    }

    /// <summary>
    /// The image-format view is looked up again from the driver object on every access and is not
    /// stored.
    /// </summary>
    private ICaptureParameterImageFormatProxy ExpectedCaptureParameter => ICaptureParameterProxy.getCaptureParameterImageFormat(ProxyObject);

    public bool IsSupported(ImageFormatType imageFormatType)
    {
      return ExpectedCaptureParameter.isSupported(MappingTable<ImageFormat.ImageFormatTypeMap, ImageFormatType, ImageFormatTypeProxy>.Map.MapKeyToValue(imageFormatType));
    }

    public IImageFormat CreateImageFormat(ImageFormatType type)
    {
      // The type is mapped to its driver value before the call, and the result is mapped back to a
      // managed format.
      var retVal = ExtractType(ExpectedCaptureParameter.createImageFormat(MappingTable<ImageFormat.ImageFormatTypeMap, ImageFormatType, ImageFormatTypeProxy>.Map.MapKeyToValue(type)));

      // ExtractType returns null for any format other than JPEG, so a type that maps fine but has
      // no managed wrapper is still rejected here.
      if (retVal == null)
      {
        throw new System.ArgumentException("Unsupported Image format type.", nameof(type));
      }
      return retVal;
    }

    private IImageFormat ExtractType(IImageFormatProxy proxy)
    {
      // Only JPEG has a managed wrapper; every other driver format yields null and callers have to
      // treat that as unsupported.
      switch (proxy.getFormatType())
      {
        case ImageFormatTypeProxy.IFT_Jpeg:
          return new ImageFormatJpeg(proxy);

        default:
          return null;
      }
    }

    public IImageFormat ImageFormat
    {
      get
      {
        // The format is fetched from the driver once and cached; changes made to the format
        // directly on the driver after that are not seen here.
        if (_cachedImageFormat == null)
        {
          // When the driver has no format set, a clone of its default is set, so later edits never
          // touch the driver's default object itself.
          var imageFormat = ExpectedCaptureParameter.getImageFormat() ?? ExpectedCaptureParameter.getDefaultImageFormat().clone();
          // Writing the format back even when it was read from the driver means the driver holds
          // the same object this wrapper wraps from here on.
          ExpectedCaptureParameter.setImageFormat(imageFormat);
          // This can still be null when the driver's format is not JPEG; the getter then repeats
          // the driver round trip on every call, because the cache stays empty.
          _cachedImageFormat = ExtractType(imageFormat);
        }

        return _cachedImageFormat;
      }

      set
      {
        // Only ImageFormatJpeg is accepted, because only it exposes the native format object that
        // the driver needs.
        var newVal = value as ImageFormatJpeg;
        if (newVal == null)
        {
          throw new System.ArgumentException("Unknown ImageFormat subclass");
        }

        // The cache is updated before the driver call, so if the setter on the driver throws, the
        // cache and the driver can disagree.
        _cachedImageFormat = value;
        ExpectedCaptureParameter.setImageFormat(newVal.ProxyObject);
      }
    }

    public ICaptureParameterProxy ProxyObject
    {
      get
      {
        return _proxyObject;
      }
    }

    /// <summary>
    /// Empty, because every value except the cached image format is read straight from the driver
    /// on each access.
    /// </summary>
    public void UpdateFromProxy()
    {
    }
  }

  /// <summary>
  /// Wraps optical zoom settings
  /// </summary>
  internal class OpticalZoomCaptureParameter : ICaptureParameterOpticalZoom, IProxyObjectHolder<ICaptureParameterProxy>
  {
    /// <summary>
    /// Construct object
    /// </summary>
    /// <param name="proxyObject">Object holding the capture parameter class of the proxied api</param>
    public OpticalZoomCaptureParameter(ICaptureParameterProxy proxyObject)
    {
      ProxyObject = proxyObject;
    }

    /// <summary>
    /// Type of this parameter
    /// </summary>
    /// <remarks>CaptureParameterType.OpticalZoom</remarks>
    public CaptureParameterType Type
    {
      get
      {
        return CaptureParameterType.OpticalZoom;
      }
    }

    /// <summary>
    /// NumberOfSteps
    /// </summary>
    public int NumberOfSteps
    {
      get
      {
        // There is no local state; every read and write goes directly to the driver.
        return ICaptureParameterProxy.getCaptureParameterOpticalZoom(ProxyObject).getNumberOfSteps();
      }
    }

    /// <summary>
    /// ZoomStep
    /// </summary>
    public int ZoomStep
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterOpticalZoom(ProxyObject).getZoomStep();
      }

      set
      {
        // The step is passed on without checking it against NumberOfSteps; the driver decides how
        // a step outside that range is handled.
        ICaptureParameterProxy.getCaptureParameterOpticalZoom(ProxyObject).setZoomStep(value);
      }
    }

    /// <summary>
    /// Provides the magnified value at specific zoom values.
    /// </summary>
    public double GetMagnification(int zoomStep)
    {
      // The step that is queried does not change the current zoom.
      return ICaptureParameterProxy.getCaptureParameterOpticalZoom(ProxyObject).getMagnification(zoomStep);
    }
    /// <summary>
    /// Wraps underlying proxy object
    /// </summary>
    public ICaptureParameterProxy ProxyObject { get; private set; }

    public void UpdateFromProxy()
    {
    }
  }

  /// <summary>
  /// Wraps the Panorama Overlap
  /// </summary>
  internal class PanoramaOverlapCaptureParameter : ICaptureParameterPanoramaOverlap, IProxyObjectHolder<ICaptureParameterProxy>
  {
    private readonly ICaptureParameterProxy _proxyObject;

    /// <summary>
    /// Construct object
    /// </summary>
    /// <param name="proxyObject">Object holding the capture parameter class of the proxied api</param>
    public PanoramaOverlapCaptureParameter(ICaptureParameterProxy proxyObject)
    {
      _proxyObject = proxyObject;
    }

    /// <summary>
    /// Type of this parameter
    /// </summary>
    /// <remarks>CaptureParameterType.PanoramaOverlap</remarks>
    public CaptureParameterType Type
    {
      get
      {
        return CaptureParameterType.PanoramaOverlap;
      }
    }

    /// <summary>
    /// Overlap value
    /// </summary>
    public int Overlap
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterPanoramaOverlap(ProxyObject).getOverlap();
      }

      set
      {
        // The value is passed on unchecked; range handling is left to the driver.
        ICaptureParameterProxy.getCaptureParameterPanoramaOverlap(ProxyObject).setOverlap(value);
      }
    }

    /// <summary>
    /// Wraps underlying proxy object
    /// </summary>
    public ICaptureParameterProxy ProxyObject
    {
      get
      {
        return _proxyObject;
      }
    }

    public void UpdateFromProxy()
    {
    }
  }

  /// <summary>
  /// Wraps the Sharpness Modifier
  /// </summary>
  internal class SharpnessCaptureParameter : ICaptureParameterSharpness, IProxyObjectHolder<ICaptureParameterProxy>
  {
    private readonly ICaptureParameterProxy _proxyObject;

    /// <summary>
    /// Construct object
    /// </summary>
    /// <param name="proxyObject">Object holding the capture parameter class of the proxied api</param>
    public SharpnessCaptureParameter(ICaptureParameterProxy proxyObject)
    {
      _proxyObject = proxyObject;
    }

    /// <summary>
    /// Type of this parameter
    /// </summary>
    /// <remarks>CaptureParameterType.Sharpness</remarks>
    public CaptureParameterType Type
    {
      get
      {
        return CaptureParameterType.Sharpness;
      }
    }

    /// <summary>
    /// Max sharpness value
    /// </summary>
    public int MaxSharpnessValue
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterSharpness(ProxyObject).getMaxSharpnessValue();
      }
    }

    /// <summary>
    /// Sharpness modifier value
    /// </summary>
    public int SharpnessModifier
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterSharpness(ProxyObject).getSharpnessModifier();
      }
      set
      {
        // No check against MaxSharpnessValue is made here; the driver sees the raw value.
        ICaptureParameterProxy.getCaptureParameterSharpness(ProxyObject).setSharpnessModifier(value);
      }
    }

    /// <summary>
    /// Wraps underlying proxy object
    /// </summary>
    public ICaptureParameterProxy ProxyObject
    {
      get
      {
        return _proxyObject;
      }
    }

    public void UpdateFromProxy()
    {
    }
  }

  /// <summary>
  /// Wraps video digital zoom settings
  /// </summary>
  internal class VideoDigitalZoomCaptureParameter : ICaptureParameterVideoDigitalZoom, IProxyObjectHolder<ICaptureParameterProxy>
  {
    /// <summary>
    /// Construct object
    /// </summary>
    /// <param name="proxyObject">Object holding the capture parameter class of the proxied api</param>
    public VideoDigitalZoomCaptureParameter(ICaptureParameterProxy proxyObject)
    {
      ProxyObject = proxyObject;
    }

    /// <summary>
    /// Type of this parameter
    /// </summary>
    /// <remarks>CaptureParameterType.VideoDigitalZoom</remarks>
    public CaptureParameterType Type
    {
      get
      {
        return CaptureParameterType.VideoDigitalZoom;
      }
    }

    /// <summary>
    /// NumberOfSteps
    /// </summary>
    public int NumberOfSteps
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterVideoDigitalZoom(ProxyObject).getNumberOfSteps();
      }
    }

    /// <summary>
    /// ZoomStep
    /// </summary>
    public int ZoomStep
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterVideoDigitalZoom(ProxyObject).getZoomStep();
      }
      set
      {
        // The step is not checked against NumberOfSteps here either.
        ICaptureParameterProxy.getCaptureParameterVideoDigitalZoom(ProxyObject).setZoomStep(value);
      }
    }

    /// <summary>
    /// Provides the magnified value at specific zoom values.
    /// </summary>
    public double GetMagnification(int zoomStep)
    {
      return ICaptureParameterProxy.getCaptureParameterVideoDigitalZoom(ProxyObject).getMagnification(zoomStep);
    }
    /// <summary>
    /// Wraps underlying proxy object
    /// </summary>
    public ICaptureParameterProxy ProxyObject { get; private set; }

    public void UpdateFromProxy()
    {
    }
  }

  /// <summary>
  /// Wraps the Video Quality
  /// </summary>
  internal class VideoQualityCaptureParameter : ICaptureParameterVideoQuality, IProxyObjectHolder<ICaptureParameterProxy>
  {
    private readonly ICaptureParameterProxy _proxyObject;

    /// <summary>
    /// Construct object
    /// </summary>
    /// <param name="proxyObject">Object holding the capture parameter class of the proxied api</param>
    public VideoQualityCaptureParameter(ICaptureParameterProxy proxyObject)
    {
      _proxyObject = proxyObject;
    }

    /// <summary>
    /// Type of this parameter
    /// </summary>
    /// <remarks>CaptureParameterType.VideoQuality</remarks>
    public CaptureParameterType Type
    {
      get
      {
        return CaptureParameterType.VideoQuality;
      }
    }

    /// <summary>
    /// Video Quality
    /// </summary>
    public double Quality
    {
      get
      {
        return ICaptureParameterProxy.getCaptureParameterVideoQuality(ProxyObject).getVideoQuality();
      }

      set
      {
        // The quality is forwarded unchanged; any limits on it are applied by the driver.
        ICaptureParameterProxy.getCaptureParameterVideoQuality(ProxyObject).setVideoQuality(value);
      }
    }

    /// <summary>
    /// Wraps underlying proxy object
    /// </summary>
    public ICaptureParameterProxy ProxyObject
    {
      get
      {
        return _proxyObject;
      }
    }

    public void UpdateFromProxy()
    {
    }
  }
}
