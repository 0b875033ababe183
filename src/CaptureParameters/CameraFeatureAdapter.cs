/*
 * Adapts a driver-side camera feature proxy to the public ICameraFeature interface and exposes the
 * wrapped proxy through ProxyObject for other adapters. Capture parameter types cross the boundary
 * in both directions through the shared CameraAdapter.CaptureParameterTypeMap, so a type counts
 * here only if that map knows it.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
	/// <summary>
	///   <para>Provides access to the common functionality provided by the camera sensor defined in a camera driver.</para>
	/// </summary>
	internal class CameraFeatureAdapter : ICameraFeature, IProxyObjectHolder<ICameraFeatureProxy>
	{
		/// <summary>
		/// Fixed when the adapter is built; it is not asked of the proxy.
		/// </summary>
		private readonly CameraFeatureType featureType;
		private readonly ICameraFeatureProxy proxy;

		public CameraFeatureAdapter(CameraFeatureType cameraFeatureType, ICameraFeatureProxy cameraFeatureProxy)
		{
			featureType = cameraFeatureType;
			proxy = cameraFeatureProxy;
		}

		#region ICameraFeature Members

		public CameraFeatureType FeatureType
		{
			get { return featureType; }
		}

		public bool IsSupported(CaptureParameterType captureParameterType)
		{
			// The && short-circuits, so a public type with no proxy equivalent reports false
			// without calling the driver.
			return CameraAdapter.CaptureParameterTypeMap.Map.HasValueForKey(captureParameterType) && ProxyObject.isSupported(CameraAdapter.CaptureParameterTypeMap.Map.MapKeyToValue(captureParameterType));
		}

		public ICaptureParameter CreateCaptureParameter(CaptureParameterType type)
		{
			// The public type is mapped straight to its proxy type with no mapping check first.
			// The proxy's parameter is then wrapped by CameraAdapter.
			return CameraAdapter.CreateCaptureParameter(ProxyObject.createCaptureParameter(CameraAdapter.CaptureParameterTypeMap.Map.MapKeyToValue(type)));
		}

		public IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes()
		{
			// This is a lazy iterator, so the driver is queried only when a caller enumerates the
			// result, and again on each enumeration.
			foreach (CaptureParameterTypeProxy captureParameterTypeProxy in ProxyObject.listSupportedCaptureParameterTypes())
			{
				// Proxy types with no public counterpart are skipped silently, so the result can
				// be shorter than the driver's list.
				if (CameraAdapter.CaptureParameterTypeMap.Map.HasKeyForValue(captureParameterTypeProxy))
				{
					yield return CameraAdapter.CaptureParameterTypeMap.Map.MapValueToKey(captureParameterTypeProxy);
				}
			}
		}

		#endregion

		#region IProxyObjectHolder<ICameraFeatureProxy> Members

		public ICameraFeatureProxy ProxyObject
		{
			get { return proxy; }
		}

		#endregion

		public void UpdateFromProxy()
		{
		}
	}
}
