/*
 * Exposes a driver camera proxy through the public ICamera interface. Every query is forwarded to
 * ProxyObject, and the nested mapping tables translate public enum values into proxy enum values
 * on the way in and back on the way out. Camera features are wrapped in adapter classes and cached
 * per type in _features, so repeated requests return the same wrapper. The static helpers turn
 * capture parameters into proxy vectors and proxy parameters back into typed wrappers.
 */
using System.Collections.Generic;
using Brimeto.Ssi;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using static Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision.SsiVision;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Property;


namespace CaptureParameters
{
  internal class CameraAdapter : ICamera, IProxyObjectHolder<ICameraProxy>
  {
    /// <summary>
    /// Pairs each public feature type with its proxy counterpart; HasFeature and GetFeature use it
    /// in the key-to-value direction before calling the proxy.
    /// </summary>
    private class CameraFeatureTypeMap : Brimeto.ContractsProxy.Bridge.MappingTable<CameraFeatureTypeMap, CameraFeatureType, CameraFeatureTypeProxy>
    {
      protected override void Fill()
      {
        Add(CameraFeatureType.Video, CameraFeatureTypeProxy.CFT_Video);
        Add(CameraFeatureType.Image, CameraFeatureTypeProxy.CFT_Image);
        Add(CameraFeatureType.Panoramic, CameraFeatureTypeProxy.CFT_Panorama);
        Add(CameraFeatureType.Focus, CameraFeatureTypeProxy.CFT_Focus);
      }
    }

    /// <summary>
    /// Declares no members of its own, so lookups made through this name use the entries of the
    /// base imaging property table.
    /// </summary>
    private class ImagingPropertyTypeMap : ImagingPropertyBase.ImagingPropertyTypeMap
    {
    }


    /// <summary>
    /// Unwraps each parameter to its underlying proxy object. An empty sequence yields an empty
    /// vector. A null element, or any parameter not created by the proxy-holding wrappers, fails
    /// the `as` cast and throws, which discards the partly built vector. A null list throws when
    /// the foreach starts.
    /// </summary>
    public static ICaptureParameterVector ToCaptureParameterVector(IEnumerable<ICaptureParameter> list)
    {
      ICaptureParameterVector captureParameterVector = new ICaptureParameterVector();
      foreach (var param in list)
      {
        IProxyObjectHolder<ICaptureParameterProxy> holder = param as IProxyObjectHolder<ICaptureParameterProxy>;
        if (holder != null)
        {
          captureParameterVector.Add(holder.ProxyObject);
        }
        else
        {
          throw new SsiException("Unknown ICaptureParameter subclass");
        }
      }
      return captureParameterVector;
    }


    /// <summary>
    /// Passed on to the video and panorama feature adapters but not to the image adapter.
    /// </summary>
    private readonly ProxySensor _sensor;
    
    /// <summary>
    /// Cache of feature wrappers built by GetFeature, keyed by public type. It has no locking and
    /// is never cleared.
    /// </summary>
    readonly Dictionary<CameraFeatureType, ICameraFeature> _features = new Dictionary<CameraFeatureType, ICameraFeature>();

    public CameraAdapter(ProxySensor sensor, ICameraProxy cameraProxy)
    {
      _sensor = sensor;
      ProxyObject = cameraProxy;
    }

    public CameraInformation CameraInfo
    {
      get
      {
        // Maps in the reverse direction: the proxy's value is looked up to find the public
        // CameraInformation key.
        return CameraTypeMap.Map.MapValueToKey(ProxyObject.getCameraInfo());
      }
    }

    #region Imaging Properties

    public bool HasProperty(ImagingPropertyType type)
    {
      // The map check runs first, so a type without a proxy counterpart returns false without
      // querying the proxy.
      return (ImagingPropertyTypeMap.Map.HasValueForKey(type) && ProxyObject.hasProperty(ImagingPropertyTypeMap.Map.MapKeyToValue(type)));
    }

    public bool HasTypedProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : class, IImagingProperty
    {
      return (ImagingPropertyTypeMap.Map.HasValueForKey(type) && ProxyObject.hasProperty(ImagingPropertyTypeMap.Map.MapKeyToValue(type)));
    }

    public IImagingProperty GetProperty(ImagingPropertyType type)
    {
      // Types with no proxy mapping return null instead of reaching the proxy.
      if (ImagingPropertyTypeMap.Map.HasValueForKey(type))
      {
        IImagingPropertyProxy proxy = ProxyObject.getProperty(ImagingPropertyTypeMap.Map.MapKeyToValue(type));
        ImagingPropertyTypeProxy proxyType = proxy.getImagingPropertyType();

        // The branch follows the type the proxy reports, not the type that was requested. Only
        // camera ID and orientation properties are wrapped, and any other reported type yields
        // null.
        switch (proxyType)
        {
          case ImagingPropertyTypeProxy.IPT_CameraID:
            return new CameraIdProperty( IImagingPropertyProxy.getCameraImagePropertyCameraId(proxy) );
          case ImagingPropertyTypeProxy.IPT_Orientation:
            return new OrientationProperty( IImagingPropertyProxy.getCameraImagePropertyOrientation(proxy) );
          default:
            return null;
        }
      }

      return null;
    }

    public TImagingProperty GetProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : class, IImagingProperty
    {
      if (ImagingPropertyTypeMap.Map.HasValueForKey(type))
      {
        IImagingPropertyProxy proxy = ProxyObject.getProperty(ImagingPropertyTypeMap.Map.MapKeyToValue(type));
        ImagingPropertyTypeProxy proxyType = proxy.getImagingPropertyType();

        switch (proxyType)
        {
          case ImagingPropertyTypeProxy.IPT_CameraID:
            // `as` yields null when the wrapper built from the proxy's reported type is not a
            // TImagingProperty, so a mismatch returns null instead of throwing.
            return new CameraIdProperty( IImagingPropertyProxy.getCameraImagePropertyCameraId(proxy) ) as TImagingProperty;
          case ImagingPropertyTypeProxy.IPT_Orientation:
            return new OrientationProperty( IImagingPropertyProxy.getCameraImagePropertyOrientation(proxy) ) as TImagingProperty;
          default:
            // For a class-constrained type parameter this default is null.
            return default(TImagingProperty);
        }
      }

      return default(TImagingProperty);
    }
    #endregion

    public bool HasFeature(CameraFeatureType type)
    {
      return ProxyObject.hasFeature(CameraFeatureTypeMap.Map.MapKeyToValue(type));
    }

    public bool HasTypedFeature<TCameraFeature>(CameraFeatureType<TCameraFeature> type) where TCameraFeature : class, ICameraFeature
    {
      return HasFeature(type);
    }

    public ICameraFeature GetFeature(CameraFeatureType type)
    {
      //check cache
      if (_features.ContainsKey(type))
      {
        return _features[type];
      }

      //get actual feature
      ICameraFeatureProxy featureProxy = ProxyObject.getFeature(CameraFeatureTypeMap.Map.MapKeyToValue(type));

      // Nothing is cached when the proxy returns null, so the next call asks the proxy again.
      if (featureProxy == null)
      {
        return null;
      }

      // Only video, image and panoramic types build a wrapper. For any other type, such as Focus,
      // this stays null, nothing is cached, and null is returned.
      ICameraFeature feature = null;
      if (type == CameraFeatureType.Video)
      {
        feature = new CameraVideoFeature( _sensor, ICameraFeatureProxy.getCameraFeatureVideo(featureProxy) );
      }
      else if (type == CameraFeatureType.Image)
      {
        feature = new ImageCameraFeatureAdapter( ICameraFeatureProxy.getCameraFeatureImage(featureProxy) );
      }
      else if (type == CameraFeatureType.Panoramic)
      {
        feature = new PanoramaCameraFeatureAdapter( _sensor, ICameraFeatureProxy.getCameraFeaturePanorama(featureProxy) );
      }
      
      //add to cache
      if (feature != null)
      {
        _features[type] = feature;
      }

      return feature;
    }

    public TCameraFeature GetFeature<TCameraFeature>(CameraFeatureType<TCameraFeature> type) where TCameraFeature : class, ICameraFeature
    {
      // This is a direct cast rather than `as`. A null result passes through unchanged, but a
      // cached wrapper of another class throws InvalidCastException.
      return (TCameraFeature)GetFeature((CameraFeatureType)type);
    }

    /// <summary>
    /// Pairs each public capture parameter type with its proxy counterpart.
    /// </summary>
    internal class CaptureParameterTypeMap : MappingTable<CaptureParameterTypeMap, CaptureParameterType, CaptureParameterTypeProxy>
    {
      protected override void Fill()
      {
        Add(CaptureParameterType.Brightness, CaptureParameterTypeProxy.CPT_Brightness);
        Add(CaptureParameterType.FrameRateMaximum, CaptureParameterTypeProxy.CPT_FrameRateMaximum);
        Add(CaptureParameterType.ImageFormat, CaptureParameterTypeProxy.CPT_ImageFormat);
        Add(CaptureParameterType.ImageResolution, CaptureParameterTypeProxy.CPT_ImageResolution);
        Add(CaptureParameterType.OpticalZoom, CaptureParameterTypeProxy.CPT_OpticalZoom);
        Add(CaptureParameterType.Sharpness, CaptureParameterTypeProxy.CPT_Sharpness);
        Add(CaptureParameterType.VideoDigitalZoom, CaptureParameterTypeProxy.CPT_VideoDigitalZoom);
        Add(CaptureParameterType.VideoQuality, CaptureParameterTypeProxy.CPT_VideoQuality);
        Add(CaptureParameterType.WhiteBalance, CaptureParameterTypeProxy.CPT_WhiteBalance);
        Add(CaptureParameterType.Frame, CaptureParameterTypeProxy.CPT_Frame);
        Add(CaptureParameterType.VideoResolution, CaptureParameterTypeProxy.CPT_VideoResolution);
        // CreateCaptureParameter wraps the panorama overlap as PanoramaOverlapCaptureParameter.
        Add(CaptureParameterType.PanoramaOverlap, CaptureParameterTypeProxy.CPT_PanoramaOverlap);
      }
    }

    /// <summary>
    /// Selects the wrapper from the type reported by the proxy itself. Any type without a case,
    /// including an unknown one, throws SsiException rather than returning null.
    /// </summary>
    internal static ICaptureParameter CreateCaptureParameter(ICaptureParameterProxy param)
    {
      switch (param.getType())
      {
        case CaptureParameterTypeProxy.CPT_Brightness:
          return new BrightnessCaptureParameter(param);
        case CaptureParameterTypeProxy.CPT_Frame:
          return new CaptureParameterFrameAdapter(param);
        case CaptureParameterTypeProxy.CPT_PanoramaOverlap:
          return new PanoramaOverlapCaptureParameter(param);
        case CaptureParameterTypeProxy.CPT_FrameRateMaximum:
          return new FrameRateCaptureParameter(param);
        case CaptureParameterTypeProxy.CPT_OpticalZoom:
          return new OpticalZoomCaptureParameter(param);
        case CaptureParameterTypeProxy.CPT_Sharpness:
          return new SharpnessCaptureParameter(param);
        case CaptureParameterTypeProxy.CPT_VideoDigitalZoom:
          return new VideoDigitalZoomCaptureParameter(param);
        case CaptureParameterTypeProxy.CPT_VideoResolution:
          return new ResolutionParameter(param);
        case CaptureParameterTypeProxy.CPT_WhiteBalance:
          return new WhiteBalanceParameter(param);
        case CaptureParameterTypeProxy.CPT_VideoQuality:
          return new VideoQualityCaptureParameter(param);
        case CaptureParameterTypeProxy.CPT_ImageResolution:
          return new CaptureParameterAdapter(param);
        case CaptureParameterTypeProxy.CPT_ImageFormat:
          return new ImageFormatCaptureParameter(param);
        default: 
          throw new SsiException( "captureParameterProxy is not supported" );
      }
    }

    #region IProxyObjectHolder<ICameraProxy> implementation

    /// <summary>
    /// Set once by the constructor. Every query and feature lookup in this class goes through it.
    /// </summary>
    public ICameraProxy ProxyObject { get; private set; }

    public void UpdateFromProxy()
    {
    }
    #endregion
  }
}
