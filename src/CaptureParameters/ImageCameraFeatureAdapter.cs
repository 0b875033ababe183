/*
 * Extends the generic feature adapter with image capture, turning driver capture proxies into
 * ImageCapture objects. The synchronous calls return an ImageCapture, or null if the driver
 * returns a non-image capture. The Begin/End pairs run those same calls through AsyncHelper, and
 * EndCaptureImage yields the ICapture returned by the queued call.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
	internal class ImageCameraFeatureAdapter : CameraFeatureAdapter, ICameraFeatureImage
	{
		private readonly ICameraFeatureImageProxy imageFeatureProxy;

		/// <summary>
		///   <para>Constructor for ICameraFeatureImage</para>
		/// </summary>
		public ImageCameraFeatureAdapter(ICameraFeatureImageProxy cameraFeatureImageProxy) 
			: base(CameraFeatureType.Image, cameraFeatureImageProxy)
		{
			// The base class receives the same object as a plain feature proxy, and this typed
			// copy is kept so the image-specific calls need no cast.
			this.imageFeatureProxy = cameraFeatureImageProxy;
		}

		public ICapture CaptureImage()
		{
			return WrapCapture(imageFeatureProxy.captureImage());
		}

		public ICapture CaptureImage(IEnumerable<IImageCaptureParameter> captureParameters)
		{
			// The parameters are converted to the driver's vector form before the call.
			ICaptureParameterVector captureParametersVector = CameraAdapter.ToCaptureParameterVector(captureParameters);
			return WrapCapture(imageFeatureProxy.captureImage(captureParametersVector));
		}

		/// <summary>
		/// WrapCapture is shared with the panorama image listener, so both paths wrap captures the
		/// same way.
		/// </summary>
		internal static ICapture WrapCapture(ICaptureProxy proxyObject)
		{
			// Only image-type captures are wrapped. Any other type gives null instead of an
			// exception, so callers must allow for a null result.
			if (proxyObject.getCaptureType() == CaptureTypeProxy.CT_Image)
			{
				// The wrapper is built around the result of clone(), not around the proxy object
				// the driver returned.
				return new ImageCapture(proxyObject.clone());
			}

			return null;
		}

		public IAsyncResult BeginCaptureImage(AsyncCallback callback, object state)
		{
			return AsyncHelper.BeginMethod<ICapture>(() => CaptureImage(), callback, state);
		}

		public IAsyncResult BeginCaptureImage(IEnumerable<IImageCaptureParameter> captureParameters, AsyncCallback callback, object state)
		{
			// The lambda captures the parameter sequence, so it is only converted when AsyncHelper
			// runs the delegate.
			return AsyncHelper.BeginMethod<ICapture>(() => CaptureImage(captureParameters), callback, state);
		}

		public ICapture EndCaptureImage(IAsyncResult asyncResult)
		{
			return AsyncHelper.EndMethod<ICapture>(asyncResult);
		}
	}
}
