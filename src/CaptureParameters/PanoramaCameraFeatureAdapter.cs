/*
 * Adapts a driver panorama feature to ICameraFeaturePanorama, adding start, stop, estimate and
 * state queries to the generic feature adapter. Each of the three public events is backed by a
 * ListenerBridgeContainer that registers a nested listener with the proxy through its add/remove
 * methods. When the driver calls a listener, the listener converts the proxy payload to public
 * event args and enqueues it on its EventInvokeQueue; it does not call handlers directly. State
 * values are translated by a private two-entry mapping table, and estimates from both
 * EstimatePanorama and status callbacks go through the same helper.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.Interfaces.Utilities.Time;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Panorama;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace CaptureParameters
{
	internal class PanoramaCameraFeatureAdapter : CameraFeatureAdapter, ICameraFeaturePanorama
	{
		/// <summary>
		/// This is the same object passed to the base constructor, kept with its panorama-specific
		/// type.
		/// </summary>
		private ICameraFeaturePanoramaProxy proxy;

		/// <summary>
		/// These containers own the subscriptions: the public event accessors forward to them, and
		/// they hold the proxy's add/remove listener methods.
		/// </summary>
		private readonly ListenerBridgeContainer<PanoramaStateChangedEventArgs, PanoramaStateListener> eventPanoramaStateChanged;
		private readonly ListenerBridgeContainer<PanoramaUpdateEventArgs, PanoramaImageListener> eventPanoramaUpdate;
		private readonly ListenerBridgeContainer<PanoramaStatusUpdateEventArgs, PanoramaStatusListener> eventPanoramaStatusUpdate;
		private IEnumerable<IPanoramicCaptureParameter> captureParametersUsedToStartPanorama;

		public PanoramaCameraFeatureAdapter(ProxySensor proxySensor, ICameraFeaturePanoramaProxy cameraFeaturePanoramaProxy)
			: base(CameraFeatureType.Panoramic, cameraFeaturePanoramaProxy)
		{
			proxy = cameraFeaturePanoramaProxy;
			// Each container gets the sensor and the proxy's matching add/remove pair, so each
			// event is wired to the listener methods of its own kind.
			eventPanoramaStateChanged = new ListenerBridgeContainer<PanoramaStateChangedEventArgs, PanoramaStateListener>(proxySensor, proxy.addPanoramaStateListener, proxy.removePanoramaStateListener);
			eventPanoramaUpdate = new ListenerBridgeContainer<PanoramaUpdateEventArgs, PanoramaImageListener>(proxySensor, proxy.addPanoramaImageListener, proxy.removePanoramaImageListener);
			eventPanoramaStatusUpdate = new ListenerBridgeContainer<PanoramaStatusUpdateEventArgs, PanoramaStatusListener>(proxySensor, proxy.addPanoramaStatusListener, proxy.removePanoramaStatusListener);
		}

		/// <summary>
		/// This table maps in both directions between public and proxy panorama states. Only
		/// NotRunning and Running are entered.
		/// </summary>
		private class PanoramaStateMap : MappingTable<PanoramaStateMap, PanoramaState, PanoramaStateProxy>
		{
			protected override void Fill()
			{
				Add(PanoramaState.NotRunning, PanoramaStateProxy.Panorama_NotRunning);
				Add(PanoramaState.Running, PanoramaStateProxy.Panorama_Running);
			}
		}

		private class PanoramaStateListener : IPanoramaStateListenerProxy, IListenerBridge<PanoramaStateChangedEventArgs>
		{
			#region IListenerBridge<PanoramaStateChangedEventArgs> Members

			/// <summary>
			/// This is assigned through the IListenerBridge property. While it is null, driver
			/// callbacks are discarded.
			/// </summary>
			private IEventInvokeQueue<PanoramaStateChangedEventArgs> eventInvokeQueue;
			public IEventInvokeQueue<PanoramaStateChangedEventArgs> EventInvokeQueue
			{
				get
				{
					return eventInvokeQueue;
				}
				set
				{
					eventInvokeQueue = value;
				}
			}

			private EventHandler<PanoramaStateChangedEventArgs> eventHandler;
			public EventHandler<PanoramaStateChangedEventArgs> EventHandler
			{
				get
				{
					return eventHandler;
				}
				set
				{
					eventHandler = value;
				}
			}
			#endregion

			public override void onPanoramaStateChange(PanoramaStateUpdateEventProxy panoramaStateUpdate)
			{
				// Reading the property once into a local means the null check and the Enqueue use
				// the same queue, even if the property is reset between them.
				IEventInvokeQueue<PanoramaStateChangedEventArgs> localEventInvokeQueue = EventInvokeQueue;

				if (localEventInvokeQueue == null)
				{
					return;
				}
				// The proxy state is mapped back to the public enum through PanoramaStateMap.
				localEventInvokeQueue.Enqueue(new PanoramaStateChangedEventArgs(PanoramaStateMap.Map.MapValueToKey(panoramaStateUpdate.getState())));
			}
		}

		private class PanoramaImageListener : IPanoramaImageListenerProxy, IListenerBridge<PanoramaUpdateEventArgs>
		{
			#region IListenerBridge<PanoramaUpdateEventArgs> Members

			private IEventInvokeQueue<PanoramaUpdateEventArgs> eventInvokeQueue;
			public IEventInvokeQueue<PanoramaUpdateEventArgs> EventInvokeQueue
			{
				get
				{
					return eventInvokeQueue;
				}
				set
				{
					eventInvokeQueue = value;
				}
			}

			private EventHandler<PanoramaUpdateEventArgs> eventHandler;
			public EventHandler<PanoramaUpdateEventArgs> EventHandler
			{
				get
				{
					return eventHandler;
				}
				set
				{
					eventHandler = value;
				}
			}

			#endregion

			public override void onPanoramaUpdate(PanoramaUpdateEventProxy panoramaUpdate)
			{
				IEventInvokeQueue<PanoramaUpdateEventArgs> localEventInvokeQueue = EventInvokeQueue;

				if (localEventInvokeQueue == null)
				{
					return;
				}
				// WrapCapture gives null for a non-image capture, so handlers can receive event
				// args with a null capture next to a valid image index.
				localEventInvokeQueue.Enqueue(new PanoramaUpdateEventArgs(ImageCameraFeatureAdapter.WrapCapture(panoramaUpdate.getCapture()), panoramaUpdate.getImageIndex()));
			}
		}

		private class PanoramaStatusListener : IPanoramaStatusListenerProxy, IListenerBridge<PanoramaStatusUpdateEventArgs>
		{
			#region IListenerBridge<PanoramaStatusUpdateEventArgs> Members

			private IEventInvokeQueue<PanoramaStatusUpdateEventArgs> eventInvokeQueue;
			public IEventInvokeQueue<PanoramaStatusUpdateEventArgs> EventInvokeQueue
			{
				get
				{
					return eventInvokeQueue;
				}
				set
				{
					eventInvokeQueue = value;
				}
			}

			private EventHandler<PanoramaStatusUpdateEventArgs> eventHandler;
			public EventHandler<PanoramaStatusUpdateEventArgs> EventHandler
			{
				get
				{
					return eventHandler;
				}
				set
				{
					eventHandler = value;
				}
			}
			#endregion

			public override void onPanoramaStatusChange(PanoramaStatusUpdateEventProxy panoramaStatusUpdate)
			{
				IEventInvokeQueue<PanoramaStatusUpdateEventArgs> localInvokePanoramaStatusQueue = EventInvokeQueue;

				if (localInvokePanoramaStatusQueue == null)
				{
					return;
				}
				// The nested class reuses the outer static helper, so status events and
				// EstimatePanorama build estimates the same way.
				localInvokePanoramaStatusQueue.Enqueue(new PanoramaStatusUpdateEventArgs(PanoramaEstimateHelper(panoramaStatusUpdate.getEstimate())));
			}
		}

		/// <summary>
		///   <para>Occurs when the panorama state changes.</para>
		/// </summary>
		public event EventHandler<PanoramaStateChangedEventArgs> PanoramaStateChanged
		{
			add
			{
				// Subscribing and unsubscribing go to the container rather than a backing delegate
				// field.
				eventPanoramaStateChanged.Add(value);
			}
			remove
			{
				eventPanoramaStateChanged.Remove(value);
			}
		}

		/// <summary>
		///   <para>Occurs when a new image arrives during a panorama capture.</para>
		/// </summary>
		public event EventHandler<PanoramaUpdateEventArgs> PanoramaImage
		{
			add
			{
				eventPanoramaUpdate.Add(value);
			}
			remove
			{
				eventPanoramaUpdate.Remove(value);
			}
		}

		/// <summary>
		///   <para>Occurs when an update to the panorama status is available.</para>
		/// </summary>
		public event EventHandler<PanoramaStatusUpdateEventArgs> PanoramaStatusUpdate
		{
			add
			{
				eventPanoramaStatusUpdate.Add(value);
			}
			remove
			{
				eventPanoramaStatusUpdate.Remove(value);
			}
		}

		/// <summary>
		///   <para>Returns the <see cref="PanoramaState" /> property of the panorama camera sensor interface.</para>
		/// </summary>
		public PanoramaState State
		{
			// The state is read from the driver on each access, not cached.
			get { return PanoramaStateMap.Map.MapValueToKey(proxy.getPanoramaState()); }
		}
		 
		/// <summary>
		///   <para>Starts the panorama capture operation.</para>
		/// </summary>
		/// <param name="captureParameters">Panorama camera capture parameter(s) to be used in taking the capture.</param>
		public void StartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters)
		{
			// The caller's sequence is stored as given, before conversion, so lazy sequences are
			// not enumerated here.
			captureParametersUsedToStartPanorama = captureParameters;
			ICaptureParameterVector captureParameterVector = CameraAdapter.ToCaptureParameterVector(captureParameters);
			proxy.startPanorama(captureParameterVector);
		}

		public IAsyncResult BeginStartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters, AsyncCallback callback, object state)
		{
			// This uses the AsyncHelper overload that passes captureParameters to StartPanorama
			// when it runs.
			return AsyncHelper.BeginMethod<IEnumerable<IPanoramicCaptureParameter>>(StartPanorama, captureParameters, callback, state);
		}

		public IAsyncResult BeginStartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters, AsyncCallback callback)
		{
			// This overload passes a null state object.
			return BeginStartPanorama(captureParameters, callback, null);
		}

		public void EndStartPanorama(IAsyncResult asyncResult)
		{
			// EndStartPanorama completes the operation and returns nothing, matching
			// StartPanorama.
			AsyncHelper.EndMethod(asyncResult);
		}

		/// <summary>
		///   <para>Stops an ongoing panorama if running.</para>
		/// </summary>
		public void StopPanorama()
		{
			// The call goes to the driver unconditionally; there is no check of State first.
			proxy.stopPanorama();
		}

		public IAsyncResult BeginStopPanorama(AsyncCallback callback, object state)
		{
			return AsyncHelper.BeginMethod(StopPanorama, callback, state);
		}

		public IAsyncResult BeginStopPanorama(AsyncCallback callback)
		{
			return BeginStopPanorama(callback, null);
		}

		public void EndStopPanorama(IAsyncResult asyncResult)
		{
			AsyncHelper.EndMethod(asyncResult);
		}

		/// <summary>
		///   <para>Returns an estimate of the image count and timing of a panorama.</para>
		/// </summary>
		/// <param name="captureParameters">Panorama camera capture parameter(s) to be used in the estimate.</param>
		public IPanoramaEstimate EstimatePanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters)
		{
			return PanoramaEstimateHelper(proxy.estimatePanorama(CameraAdapter.ToCaptureParameterVector(captureParameters)));
		}
		/// <summary>
		/// Converts a driver estimate into public objects, reading the three time values as
		/// seconds. For example, 12.5 elapsed, 30 remaining and 42.5 predicted become TimeSpans of
		/// 12.5 s, 30 s and 42.5 s. The image counts are passed through unchanged.
		/// </summary>
		private static IPanoramaEstimate PanoramaEstimateHelper(IPanoramaEstimateProxy estimateProxy)
		{
			TimeEstimateProxy timeEstimate = estimateProxy.getTimeEstimate();
			return new PanoramaEstimate(estimateProxy.getImagesCompleted(), estimateProxy.getImagesTotal(), new TimeEstimate(TimeSpan.FromSeconds(timeEstimate.getTimeElapsed()), TimeSpan.FromSeconds(timeEstimate.getTimeRemaining()), TimeSpan.FromSeconds(timeEstimate.getPredictedDuration())));
		}
	}
}
