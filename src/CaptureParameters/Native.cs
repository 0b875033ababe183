/*
 * Declares every call the vision wrappers make into the native VisionDriver library, grouped by
 * the native type each call serves, and routes driver errors back into managed code. Objects
 * returned by the driver arrive as raw IntPtr values that the calling wrapper turns into its own
 * object, and the wrapper passes itself back as self on later calls. The first touch of any Native
 * member runs its static constructor, which in turn runs NativeErrorState's, so the error callback
 * is in place first. A failure reported during a call is then stored for the calling thread until
 * the wrapper collects it with Retrieve.
 */
using System;
using System.Runtime.InteropServices;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    /// <summary>
    /// P/Invoke declarations of the native vision driver. Each method name is the exported symbol;
    /// handles travel as HandleRef, enums as int, bool as a 4-byte int.
    /// </summary>
    internal static class Native
    {
        /// <summary>
        /// Touching NativeErrorState registers the error callback before the first native call.
        /// </summary>
        static Native()
        {
            // Until NativeErrorState's static constructor has registered the callback, SetPending
            // is never invoked, so Pending would stay false whatever the driver reports.
            NativeErrorState.Initialize();
        }

        /// <summary>
        /// Shape of the error callback; the runtime converts the driver's native string argument
        /// into a managed string before SetPending runs. With no UnmanagedFunctionPointer
        /// attribute, the platform's default calling convention and character set apply.
        /// </summary>
        public delegate void ErrorCallback(string message);

        /// <summary>
        /// The runtime makes a native entry point for the delegate for this call but does not keep
        /// the delegate alive afterwards; reachability is up to the caller. The only call shown is
        /// in NativeErrorState's static constructor, which runs once.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void VisionDriver_registerErrorCallback(ErrorCallback cb);

        // SsiSensor (used by ProxySensor)
        [DllImport("VisionDriver")] public static extern IntPtr SsiSensor_new();
        /// <summary>
        /// HandleRef keeps the managed wrapper reachable until the native call returns, so its
        /// finalizer cannot release the native object while the driver is still using it. The bool
        /// result and the error callback are separate signals, and a caller reads both after the
        /// call.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool SsiSensor_connect(HandleRef self);
        /// <summary>
        /// Connection state comes back as an int that the caller maps to its own enum, so both
        /// sides must keep the same numbering.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int SsiSensor_getConnectionState(HandleRef self);
        /// <summary>
        /// The name is marshaled to a native string only for the duration of the call; if the
        /// driver keeps it, it must copy it. The result is an untyped pointer to the requested
        /// interface, which the caller wraps.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr SsiSensor_getInterface(HandleRef self, string name);

        // ICameraPropertyProxy
        [DllImport("VisionDriver")] public static extern void delete_ICameraPropertyProxy(HandleRef self);
        /// <summary>
        /// double is blittable, so these getters and the extrinsic and intrinsic ones below pass
        /// the native value through with no conversion.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double ICameraPropertyProxy_getFocalLength(HandleRef self);
        [DllImport("VisionDriver")] public static extern double ICameraPropertyProxy_getPixelSize(HandleRef self);

        // IExtrinsicCameraRelativeToTelescopeImagePropertyProxy
        [DllImport("VisionDriver")] public static extern void delete_IExtrinsicCameraRelativeToTelescopeImagePropertyProxy(HandleRef self);
        /// <summary>
        /// X, Y and Z are separate exports, so reading a full offset takes three transitions into
        /// native code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getX(HandleRef self);
        [DllImport("VisionDriver")] public static extern double IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getY(HandleRef self);
        [DllImport("VisionDriver")] public static extern double IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getZ(HandleRef self);

        // IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy
        [DllImport("VisionDriver")] public static extern void delete_IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy(HandleRef self);
        /// <summary>
        /// Horizontal and vertical angle are separate exports, so reading a direction takes two
        /// native calls.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy_getHorizontalAngle(HandleRef self);
        [DllImport("VisionDriver")] public static extern double IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy_getVerticalAngle(HandleRef self);

        // IIntrinsicCroppingPropertyProxy
        [DllImport("VisionDriver")] public static extern void delete_IIntrinsicCroppingPropertyProxy(HandleRef self);
        /// <summary>
        /// The cropping getters return int, matching the int members of the public intrinsic-image
        /// property; the four together describe one rectangle on the sensor.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IIntrinsicCroppingPropertyProxy_getOffsetX(HandleRef self);
        [DllImport("VisionDriver")] public static extern int IIntrinsicCroppingPropertyProxy_getOffsetY(HandleRef self);
        [DllImport("VisionDriver")] public static extern int IIntrinsicCroppingPropertyProxy_getWidth(HandleRef self);
        [DllImport("VisionDriver")] public static extern int IIntrinsicCroppingPropertyProxy_getHeight(HandleRef self);

        // IIntrinsicDistortionImagePropertyProxy
        [DllImport("VisionDriver")] public static extern void delete_IIntrinsicDistortionImagePropertyProxy(HandleRef self);
        /// <summary>
        /// The two coefficients come from two separate exports.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IIntrinsicDistortionImagePropertyProxy_getK1(HandleRef self);
        [DllImport("VisionDriver")] public static extern double IIntrinsicDistortionImagePropertyProxy_getK2(HandleRef self);

        // IIntrinsicImagePropertyProxy
        [DllImport("VisionDriver")] public static extern void delete_IIntrinsicImagePropertyProxy(HandleRef self);
        /// <summary>
        /// Focal length and the two principal-point coordinates are read through three independent
        /// calls.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IIntrinsicImagePropertyProxy_getFocalLength(HandleRef self);
        [DllImport("VisionDriver")] public static extern double IIntrinsicImagePropertyProxy_getPrincipalPointX(HandleRef self);
        [DllImport("VisionDriver")] public static extern double IIntrinsicImagePropertyProxy_getPrincipalPointY(HandleRef self);

        // ICommunicatorProxy
        [DllImport("VisionDriver")] public static extern void delete_ICommunicatorProxy(HandleRef self);
        /// <summary>
        /// Creates a native communicator and returns its address; delete_ICommunicatorProxy is the
        /// matching release.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_ICommunicatorProxy();
        /// <summary>
        /// Success is returned as a bool; a driver error may still arrive through the callback
        /// during the same call.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICommunicatorProxy_connect(HandleRef self);
        [DllImport("VisionDriver")] public static extern bool ICommunicatorProxy_disconnect(HandleRef self);
        /// <summary>
        /// Native code cannot see a managed array's Length, so the byte count travels as a separate
        /// argument and must not exceed message.Length. A byte array is pinned only for the
        /// duration of the call, so the driver must copy any bytes it keeps.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICommunicatorProxy_pushMessage(HandleRef self, byte[] message, int messageLength);
        /// <summary>
        /// Same convention as pushMessage: a byte array plus an explicit length.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICommunicatorProxy_messageReceived(HandleRef self, byte[] message, int length);
        /// <summary>
        /// Hands the driver three managed callbacks it can invoke on this object; the delegate
        /// types are nested in ICommunicatorProxy. The runtime does not keep these delegates alive
        /// after the call, so whoever calls this must hold them for as long as the native object
        /// may call back.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICommunicatorProxy_director_connect(HandleRef self, ICommunicatorProxy.SwigDelegateICommunicatorProxy_0 cb0, ICommunicatorProxy.SwigDelegateICommunicatorProxy_1 cb1, ICommunicatorProxy.SwigDelegateICommunicatorProxy_2 cb2);

        // IFrameProxy
        [DllImport("VisionDriver")] public static extern void delete_IFrameProxy(HandleRef self);
        /// <summary>
        /// The frame type comes back as an int that the caller maps to an enum.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IFrameProxy_getFrameType(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IFrameProxy_clone(HandleRef self);

        // ISsiInterfaceProxy
        [DllImport("VisionDriver")] public static extern void delete_ISsiInterfaceProxy(HandleRef self);

        // IStreamingStateChangedListenerProxy
        [DllImport("VisionDriver")] public static extern void delete_IStreamingStateChangedListenerProxy(HandleRef self);
        /// <summary>
        /// Listener objects are created natively first, and director_connect then attaches the
        /// managed handler. The handle from this call is the self that director_connect needs, so
        /// creation must come first.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IStreamingStateChangedListenerProxy();
        /// <summary>
        /// state is the streaming state as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IStreamingStateChangedListenerProxy_onStreamingStateChanged(HandleRef self, int state);
        /// <summary>
        /// Same rule as the communicator's director_connect: the delegate must stay reachable while
        /// the driver may call it.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IStreamingStateChangedListenerProxy_director_connect(HandleRef self, IStreamingStateChangedListenerProxy.SwigDelegateIStreamingStateChangedListenerProxy_0 cb0);

        // IPanoramaStateListenerProxy
        [DllImport("VisionDriver")] public static extern void delete_IPanoramaStateListenerProxy(HandleRef self);
        /// <summary>
        /// Creates the native panorama state listener that director_connect then wires to managed
        /// code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IPanoramaStateListenerProxy();
        /// <summary>
        /// Panorama state arrives as a handle to an update object rather than as a bare int, unlike
        /// streaming state.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IPanoramaStateListenerProxy_onPanoramaStateChange(HandleRef self, HandleRef panoramaStateUpdate);
        /// <summary>
        /// The delegate passed here must outlive every call the driver makes through it.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IPanoramaStateListenerProxy_director_connect(HandleRef self, IPanoramaStateListenerProxy.SwigDelegateIPanoramaStateListenerProxy_0 cb0);

        // IPanoramaStatusListenerProxy
        [DllImport("VisionDriver")] public static extern void delete_IPanoramaStatusListenerProxy(HandleRef self);
        /// <summary>
        /// Creates the native panorama status listener.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IPanoramaStatusListenerProxy();
        /// <summary>
        /// Status updates arrive as a handle to an update object that carries the estimate.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IPanoramaStatusListenerProxy_onPanoramaStatusChange(HandleRef self, HandleRef panoramaStatusUpdate);
        /// <summary>
        /// As with the other listeners, the caller keeps the delegate alive.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IPanoramaStatusListenerProxy_director_connect(HandleRef self, IPanoramaStatusListenerProxy.SwigDelegateIPanoramaStatusListenerProxy_0 cb0);

        // CameraInformationVector
        [DllImport("VisionDriver")] public static extern void delete_CameraInformationVector(HandleRef self);
        /// <summary>
        /// Vectors are read by size, then getitem. For example, a size of 3 gives indices 0, 1 and
        /// 2.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_CameraInformationVector__SWIG_0();
        /// <summary>
        /// size returns uint while getitem takes a signed int index, so callers convert between the
        /// two.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint CameraInformationVector_size(HandleRef self);
        /// <summary>
        /// Each element is camera information carried as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int CameraInformationVector_getitem(HandleRef self, int index);

        // CaptureParameterTypeVector
        [DllImport("VisionDriver")] public static extern void delete_CaptureParameterTypeVector(HandleRef self);
        /// <summary>
        /// Same size and getitem pattern; the elements are capture parameter types as int codes.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_CaptureParameterTypeVector__SWIG_0();
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint CaptureParameterTypeVector_size(HandleRef self);
        /// <summary>
        /// Element at index as an int type code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int CaptureParameterTypeVector_getitem(HandleRef self, int index);

        // VideoStreamingUpdateEventProxy
        [DllImport("VisionDriver")] public static extern void delete_VideoStreamingUpdateEventProxy(HandleRef self);
        /// <summary>
        /// Builds an event object around an existing image capture handle; imageCapture must be
        /// live during the call.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_VideoStreamingUpdateEventProxy(HandleRef imageCapture);
        /// <summary>
        /// Returns the address of the capture held by the event.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr VideoStreamingUpdateEventProxy_getImageCapture(HandleRef self);

        // VideoStreamModeVector
        [DllImport("VisionDriver")] public static extern void delete_VideoStreamModeVector(HandleRef self);
        /// <summary>
        /// Element count of the video stream mode vector; here the constructor entry comes after
        /// the accessors, and the order of declarations has no effect.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint VideoStreamModeVector_size(HandleRef self);
        /// <summary>
        /// Each element is a stream mode code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int VideoStreamModeVector_getitem(HandleRef self, int index);
        /// <summary>
        /// Creates an empty-handed vector object and returns its address.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_VideoStreamModeVector();

        // WhiteBalanceTypeVector
        [DllImport("VisionDriver")] public static extern void delete_WhiteBalanceTypeVector(HandleRef self);
        /// <summary>
        /// White-balance types come back as int codes for the caller to map.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint WhiteBalanceTypeVector_size(HandleRef self);
        /// <summary>
        /// Element at index as an int white-balance code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int WhiteBalanceTypeVector_getitem(HandleRef self, int index);
        /// <summary>
        /// Creates a white-balance type vector object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_WhiteBalanceTypeVector();

        // FocusStateChangedEventProxy
        [DllImport("VisionDriver")] public static extern void delete_FocusStateChangedEventProxy(HandleRef self);
        /// <summary>
        /// Builds a focus event from an int state; FocusStateChangedEventProxy_getState returns the
        /// same int form.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_FocusStateChangedEventProxy(int state);
        /// <summary>
        /// The state as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int FocusStateChangedEventProxy_getState(HandleRef self);

        // FrameRateVector
        [DllImport("VisionDriver")] public static extern void delete_FrameRateVector(HandleRef self);
        /// <summary>
        /// Frame rates use the same size and getitem pattern, with int elements.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_FrameRateVector__SWIG_0();
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint FrameRateVector_size(HandleRef self);
        /// <summary>
        /// Element at index as an int frame-rate code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int FrameRateVector_getitem(HandleRef self, int index);

        // FrameTypeVector
        [DllImport("VisionDriver")] public static extern void delete_FrameTypeVector(HandleRef self);
        /// <summary>
        /// Frame types use the same size and getitem pattern, with int elements.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_FrameTypeVector__SWIG_0();
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint FrameTypeVector_size(HandleRef self);
        /// <summary>
        /// Element at index as an int frame-type code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int FrameTypeVector_getitem(HandleRef self, int index);

        // ICameraFeatureFocusProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureFocusProxy_SWIGUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native focus feature behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void delete_ICameraFeatureFocusProxy(HandleRef self);

        // ICameraFeatureImageProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureImageProxy_SWIGUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native image feature behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void delete_ICameraFeatureImageProxy(HandleRef self);
        /// <summary>
        /// Exports cannot be overloaded, so each C# overload of captureImage maps to its own export
        /// name: this one takes only the feature.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureImageProxy_captureImage__SWIG_0(HandleRef self);
        /// <summary>
        /// This captureImage export also takes a handle to a native parameter collection, which
        /// must exist before the call.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureImageProxy_captureImage__SWIG_1(HandleRef self, HandleRef parameters);

        // ICameraFeaturePanoramaProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeaturePanoramaProxy_SWIGUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native panorama feature behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void delete_ICameraFeaturePanoramaProxy(HandleRef self);
        /// <summary>
        /// Listeners are added and removed by handle; removal passes the same handle that was
        /// added, so the listener object must stay alive in between.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_addPanoramaStateListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Must receive the same handle that was added.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_removePanoramaStateListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Registers a panorama image listener by handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_addPanoramaImageListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Removes an image listener that was added earlier.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_removePanoramaImageListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Registers a panorama status listener by handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_addPanoramaStatusListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Removes a status listener that was added earlier.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_removePanoramaStatusListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// The panorama state as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICameraFeaturePanoramaProxy_getPanoramaState(HandleRef self);
        /// <summary>
        /// captureParameters is a handle to a native collection, so the managed parameter sequence
        /// has to be turned into one before this call.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_startPanorama(HandleRef self, HandleRef captureParameters);
        /// <summary>
        /// Takes only the feature handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeaturePanoramaProxy_stopPanorama(HandleRef self);
        /// <summary>
        /// Returns the address of an estimate object built from the given parameter collection.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeaturePanoramaProxy_estimatePanorama(HandleRef self, HandleRef captureParameters);

        // ICameraFeatureProxy
        [DllImport("VisionDriver")] public static extern void delete_ICameraFeatureProxy(HandleRef self);
        /// <summary>
        /// Feature kind as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICameraFeatureProxy_getFeatureType(HandleRef self);
        /// <summary>
        /// Returns a handle to a CaptureParameterTypeVector, read through size and getitem.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureProxy_listSupportedCaptureParameterTypes(HandleRef self);
        /// <summary>
        /// Takes the parameter type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICameraFeatureProxy_isSupported(HandleRef self, int captureParameterType);
        /// <summary>
        /// Returns a pointer to a parameter of the given type code, which the caller wraps.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureProxy_createCaptureParameter(HandleRef self, int type);
        /// <summary>
        /// Each of the four getters returns the same feature viewed as one specific kind.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureProxy_getCameraFeatureImage(HandleRef self);
        /// <summary>
        /// Typed view of the feature for video.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureProxy_getCameraFeatureVideo(HandleRef self);
        /// <summary>
        /// Typed view of the feature for focus.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureProxy_getCameraFeatureFocus(HandleRef self);
        /// <summary>
        /// Typed view of the feature for panorama.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureProxy_getCameraFeaturePanorama(HandleRef self);

        // ICameraFeatureVideoProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGICameraFeatureVideoProxyUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native video feature behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void delete_ICameraFeatureVideoProxy(HandleRef self);
        /// <summary>
        /// Frame listeners are added and removed by handle, the same pairing rule as for panorama
        /// listeners.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_addVideoStreamingUpdateListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Must receive the same handle that was added.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_removeVideoStreamingUpdateListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Registers a streaming state listener by handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_addStreamingStateChangedListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Removes a state listener that was added earlier.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_removeStreamingStateChangedListener(HandleRef self, HandleRef listener);
        /// <summary>
        /// Streaming state as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICameraFeatureVideoProxy_getVideoStreamingState(HandleRef self);
        /// <summary>
        /// The parameter collection is passed as a native handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_startVideo(HandleRef self, HandleRef captureParameters);
        /// <summary>
        /// Takes only the feature handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_stopVideo(HandleRef self);
        /// <summary>
        /// Like startVideo, takes a native parameter collection handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_changeVideo(HandleRef self, HandleRef captureParameters);
        /// <summary>
        /// Returns the address of the communicator currently set on the feature.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureVideoProxy_getCommunicator(HandleRef self);
        /// <summary>
        /// The communicator is passed by handle; if the driver keeps it, the managed object behind
        /// it must outlive that use.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICameraFeatureVideoProxy_setCommunicator(HandleRef self, HandleRef communicator);
        /// <summary>
        /// Takes two doubles, ha and va, and returns a pointer that the caller wraps.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraFeatureVideoProxy_getImageCalibration(HandleRef self, double ha, double va);

        // ICameraImagePropertyCameraIdProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGICameraImagePropertyCameraIdProxyUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native camera-ID property behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void delete_ICameraImagePropertyCameraIdProxy(HandleRef self);
        /// <summary>
        /// The camera ID as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICameraImagePropertyCameraIdProxy_getID(HandleRef self);

        // ICameraImagePropertyOrientationProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGICameraImagePropertyOrientationProxyUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native orientation property behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void delete_ICameraImagePropertyOrientationProxy(HandleRef self);
        /// <summary>
        /// The marshaler copies the returned native characters into a new managed string.
        /// </summary>
        [DllImport("VisionDriver")] public static extern string ICameraImagePropertyOrientationProxy_getOrientation(HandleRef self);

        // ICameraProxy
        [DllImport("VisionDriver")] public static extern void DELETE_ICameraProxy(HandleRef self);
        /// <summary>
        /// Camera information as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICameraProxy_getCameraInfo(HandleRef self);
        /// <summary>
        /// The has/get pairs let a caller test for a property before fetching it; the kind is
        /// passed as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICameraProxy_hasProperty(HandleRef self, int type);
        /// <summary>
        /// Returns the address of the property for the given int kind.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraProxy_getProperty(HandleRef self, int type);
        /// <summary>
        /// Same has/get pairing for features.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICameraProxy_hasFeature(HandleRef self, int type);
        /// <summary>
        /// Returns the address of the feature for the given int kind.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICameraProxy_getFeature(HandleRef self, int type);

        // ICaptureParameterBrightnessProxy
        [DllImport("VisionDriver")] public static extern void DELETE_ICaptureParameterBrightnessProxy(HandleRef self);
        /// <summary>
        /// Minimum and maximum frame the value that setBrightness accepts, which the public
        /// Brightness property relies on.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterBrightnessProxy_getMinBrightness(HandleRef self);
        /// <summary>
        /// Upper end of the brightness range.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterBrightnessProxy_getMaxBrightness(HandleRef self);
        /// <summary>
        /// Current brightness.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterBrightnessProxy_getBrightness(HandleRef self);
        /// <summary>
        /// Writes a brightness value.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterBrightnessProxy_setBrightness(HandleRef self, int brightness);

        // ICaptureParameterFrameProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterFrameProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DELETE_ICaptureParameterFrameProxy(HandleRef self);
        /// <summary>
        /// Returns a FrameTypeVector handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterFrameProxy_listAllFrameTypes(HandleRef self);
        /// <summary>
        /// Creates a frame of the given type code and returns its address.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterFrameProxy_createFrame(HandleRef self, int frameType);
        /// <summary>
        /// Returns the address of the current frame.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterFrameProxy_getFrame(HandleRef self);
        /// <summary>
        /// The frame is passed by handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterFrameProxy_setFrame(HandleRef self, HandleRef frame);
        /// <summary>
        /// Returns the address of the driver's default frame.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterFrameProxy_getDefaultFrame(HandleRef self);

        // ICaptureParameterFrameRateMaximumProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterFrameRateMaximumProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DELETE_ICaptureParameterFrameRateMaximumProxy(HandleRef self);
        /// <summary>
        /// Returns a FrameRateVector handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterFrameRateMaximumProxy_listSupportedFrameRates(HandleRef self);
        /// <summary>
        /// Takes a frame rate as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICaptureParameterFrameRateMaximumProxy_isSupported(HandleRef self, int frameRate);
        /// <summary>
        /// The maximum frame rate as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterFrameRateMaximumProxy_getFrameRateMaximum(HandleRef self);
        /// <summary>
        /// Sets the maximum frame rate from an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterFrameRateMaximumProxy_setFrameRateMaximum(HandleRef self, int frameRate);

        // ICaptureParameterImageFormatProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterImageFormatProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterImageFormatProxy(HandleRef self);
        /// <summary>
        /// Returns an ImageFormatTypeVector handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterImageFormatProxy_listSupportedImageFormatTypes(HandleRef self);
        /// <summary>
        /// Takes an image format type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICaptureParameterImageFormatProxy_isSupported(HandleRef self, int imageFormatType);
        /// <summary>
        /// Creates a format object of the given type code; setImageFormat later takes it back by
        /// handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterImageFormatProxy_createImageFormat(HandleRef self, int imageFormatType);
        /// <summary>
        /// Returns the address of the current format.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterImageFormatProxy_getImageFormat(HandleRef self);
        /// <summary>
        /// The format is passed by handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterImageFormatProxy_setImageFormat(HandleRef self, HandleRef format);
        /// <summary>
        /// Returns the address of the driver's default format.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterImageFormatProxy_getDefaultImageFormat(HandleRef self);

        // ICaptureParameterImageResolutionProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterImageResolutionProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterImageResolutionProxy(HandleRef self);
        /// <summary>
        /// Returns a handle to a vector of resolution codes.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterImageResolutionProxy_listSupportedResolutions(HandleRef self);
        /// <summary>
        /// Takes a resolution as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICaptureParameterImageResolutionProxy_isSupported(HandleRef self, int imageResolution);
        /// <summary>
        /// The resolution as an int code, which the wrapper side maps to the public enum.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterImageResolutionProxy_getResolution(HandleRef self);
        /// <summary>
        /// Sets the resolution from an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterImageResolutionProxy_setResolution(HandleRef self, int resolution);

        // ICaptureParameterOpticalZoomProxy
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterOpticalZoomProxy(HandleRef self);
        /// <summary>
        /// The number of steps, as the driver reports it.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterOpticalZoomProxy_getNumberOfSteps(HandleRef self);
        /// <summary>
        /// The current step.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterOpticalZoomProxy_getZoomStep(HandleRef self);
        /// <summary>
        /// Sets the step.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterOpticalZoomProxy_setZoomStep(HandleRef self, int step);
        /// <summary>
        /// Takes any step, not only the current one, so magnifications can be read without changing
        /// the zoom.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double ICaptureParameterOpticalZoomProxy_getMagnification(HandleRef self, int zoomStep);

        // ICaptureParameterPanoramaOverlapProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterPanoramaOverlapProxy_SWIGUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native overlap parameter behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterPanoramaOverlapProxy(HandleRef self);
        /// <summary>
        /// Overlap as an int, in percent according to the public interface.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterPanoramaOverlapProxy_getOverlap(HandleRef self);
        /// <summary>
        /// Sets the overlap from an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterPanoramaOverlapProxy_setOverlap(HandleRef self, int overlap);

        // ICaptureParameterProxy
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterProxy(HandleRef self);
        /// <summary>
        /// The parameter's type code as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterProxy_getType(HandleRef self);
        /// <summary>
        /// Each getCaptureParameterX returns a pointer to a typed view of this parameter;
        /// BrightnessCaptureParameter and CaptureParameterAdapter reach their views through proxy
        /// methods with these names.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterBrightness(HandleRef self);
        /// <summary>
        /// Typed view for the frame parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterFrame(HandleRef self);
        /// <summary>
        /// Typed view for the maximum frame rate parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterFrameRateMaximum(HandleRef self);
        /// <summary>
        /// Typed view for the video stream mode parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterVideoStreamMode(HandleRef self);
        /// <summary>
        /// Typed view for the panorama overlap parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterPanoramaOverlap(HandleRef self);
        /// <summary>
        /// Typed view for the image format parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterImageFormat(HandleRef self);
        /// <summary>
        /// Typed view for the image resolution parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterImageResolution(HandleRef self);
        /// <summary>
        /// Typed view for the optical zoom parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterOpticalZoom(HandleRef self);
        /// <summary>
        /// Typed view for the sharpness parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterSharpness(HandleRef self);
        /// <summary>
        /// Typed view for the video quality parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterVideoQuality(HandleRef self);
        /// <summary>
        /// Typed view for the video digital zoom parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterVideoDigitalZoom(HandleRef self);
        /// <summary>
        /// Typed view for the video resolution parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterVideoResolution(HandleRef self);
        /// <summary>
        /// Typed view for the white-balance parameter.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterProxy_getCaptureParameterWhiteBalance(HandleRef self);

        // ICaptureParameterSharpnessProxy
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterSharpnessProxy(HandleRef self);
        /// <summary>
        /// Upper value reported by the driver.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterSharpnessProxy_getMaxSharpnessValue(HandleRef self);
        /// <summary>
        /// Current sharpness modifier.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterSharpnessProxy_getSharpnessModifier(HandleRef self);
        /// <summary>
        /// Sets the sharpness modifier.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterSharpnessProxy_setSharpnessModifier(HandleRef self, int sharpnessModifier);

        // ICaptureParameterVector
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterVector(HandleRef self);
        /// <summary>
        /// Only creation, Add and delete are bound for this vector, so managed code can fill it but
        /// has no entry to read it back.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_ICaptureParameterVector();
        /// <summary>
        /// Appends a parameter handle to the native vector.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterVector_Add(HandleRef self, HandleRef param);

        // ICaptureParameterVideoDigitalZoomProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterVideoDigitalZoomProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterVideoDigitalZoomProxy(HandleRef self);
        /// <summary>
        /// Same step model as optical zoom.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterVideoDigitalZoomProxy_getNumberOfSteps(HandleRef self);
        /// <summary>
        /// The current digital zoom step.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterVideoDigitalZoomProxy_getZoomStep(HandleRef self);
        /// <summary>
        /// Sets the digital zoom step.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterVideoDigitalZoomProxy_setZoomStep(HandleRef self, int step);
        /// <summary>
        /// Magnification for any step passed in.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double ICaptureParameterVideoDigitalZoomProxy_getMagnification(HandleRef self, int zoomStep);

        // ICaptureParameterVideoQualityProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterVideoQualityProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterVideoQualityProxy(HandleRef self);
        /// <summary>
        /// Quality as a double, passed through unchanged.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double ICaptureParameterVideoQualityProxy_getVideoQuality(HandleRef self);
        /// <summary>
        /// Sets the quality from a double.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterVideoQualityProxy_setVideoQuality(HandleRef self, double quality);

        // ICaptureParameterVideoResolutionProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterVideoResolutionProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterVideoResolutionProxy(HandleRef self);
        /// <summary>
        /// Returns a handle to a vector of resolution codes.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterVideoResolutionProxy_listSupportedResolutions(HandleRef self);
        /// <summary>
        /// Takes a resolution as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICaptureParameterVideoResolutionProxy_isSupported(HandleRef self, int videoResolution);
        /// <summary>
        /// The video resolution as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterVideoResolutionProxy_getResolution(HandleRef self);
        /// <summary>
        /// Sets the video resolution from an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterVideoResolutionProxy_setResolution(HandleRef self, int resolution);

        // ICaptureParameterVideoStreamModeProxy
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterVideoStreamModeProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterVideoStreamModeProxy(HandleRef self);
        /// <summary>
        /// Returns a VideoStreamModeVector handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterVideoStreamModeProxy_listSupportedVideoStreamModes(HandleRef self);
        /// <summary>
        /// Takes a stream mode as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICaptureParameterVideoStreamModeProxy_isSupported(HandleRef self, int videoStreamMode);
        /// <summary>
        /// The stream mode as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterVideoStreamModeProxy_getVideoStreamMode(HandleRef self);
        /// <summary>
        /// Sets the stream mode from an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterVideoStreamModeProxy_setVideoStreamMode(HandleRef self, int videoStreamMode);

        // ICaptureParameterWhiteBalanceProxy
        [DllImport("VisionDriver")] public static extern void delete_ICaptureParameterWhiteBalanceProxy(HandleRef self);
        /// <summary>
        /// Returns a WhiteBalanceTypeVector handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureParameterWhiteBalanceProxy_listSupportedWhiteBalanceTypes(HandleRef self);
        /// <summary>
        /// Takes a white-balance type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ICaptureParameterWhiteBalanceProxy_isSupported(HandleRef self, int whiteBalanceType);
        /// <summary>
        /// The white-balance type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureParameterWhiteBalanceProxy_getWhiteBalanceType(HandleRef self);
        /// <summary>
        /// Sets the white-balance type from an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ICaptureParameterWhiteBalanceProxy_setWhiteBalanceType(HandleRef self, int whiteBalanceType);

        // ICaptureProxy
        [DllImport("VisionDriver")] public static extern void delete_ICaptureProxy(HandleRef self);
        /// <summary>
        /// The capture type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ICaptureProxy_getCaptureType(HandleRef self);
        /// <summary>
        /// Returns the address of another capture object, which the caller wraps.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ICaptureProxy_clone(HandleRef self);

        // IExposureAutomaticProxy
        [DllImport("VisionDriver")] public static extern IntPtr IExposureAutomaticProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IExposureAutomaticProxy(HandleRef self);

        // IExposureManualProxy
        [DllImport("VisionDriver")] public static extern IntPtr IExposureManualProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IExposureManualProxy(HandleRef self);
        /// <summary>
        /// Minimum and maximum describe the exposure range in milliseconds.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IExposureManualProxy_getMinExposureMilliseconds(HandleRef self);
        /// <summary>
        /// Upper end of the exposure range.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IExposureManualProxy_getMaxExposureMilliseconds(HandleRef self);
        /// <summary>
        /// The current exposure time.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IExposureManualProxy_getMilliseconds(HandleRef self);
        /// <summary>
        /// Sets the exposure time.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IExposureManualProxy_setMilliseconds(HandleRef self, double milliseconds);

        // IExposureProxy
        [DllImport("VisionDriver")] public static extern void delete_IExposureProxy(HandleRef self);
        /// <summary>
        /// The exposure type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IExposureProxy_getExposureType(HandleRef self);

        // IFocusStateChangedListenerProxy
        [DllImport("VisionDriver")] public static extern void delete_IFocusStateChangedListenerProxy(HandleRef self);
        /// <summary>
        /// Calls the native listener method with an event handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IFocusStateChangedListenerProxy_focusStateChanged(HandleRef self, HandleRef arg0);
        /// <summary>
        /// Creates the native focus listener that director_connect then wires up.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IFocusStateChangedListenerProxy();
        /// <summary>
        /// The delegate must stay reachable while the driver may call it.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IFocusStateChangedListenerProxy_director_connect(HandleRef self, IFocusStateChangedListenerProxy.SwigDelegateIFocusStateChangedListenerProxy_0 cb0);

        // IFrameDecoderProxy
        [DllImport("VisionDriver")] public static extern void delete_IFrameDecoderProxy(HandleRef self);
        /// <summary>
        /// The decoder type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IFrameDecoderProxy_Type(HandleRef self);
        /// <summary>
        /// DecodeFrame carries no width or height, so the frame size reaches the decoder only
        /// through this call.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IFrameDecoderProxy_InitDecoder(HandleRef self, int width, int height);
        /// <summary>
        /// Takes only the decoder handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IFrameDecoderProxy_CloseDecoder(HandleRef self);
        /// <summary>
        /// Both arrays carry explicit lengths because native code cannot read a managed array's
        /// Length. The destination is pinned for the call, so the driver's writes land directly in
        /// the managed array.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IFrameDecoderProxy_DecodeFrame(HandleRef self, byte[] source, int sourceLength, byte[] destination, int destinationLength);

        // IImageCaptureParameterProxy
        [DllImport("VisionDriver")] public static extern IntPtr IImageCaptureParameterProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IImageCaptureParameterProxy(HandleRef self);

        // IImageCaptureParameterVector
        [DllImport("VisionDriver")] public static extern void delete_IImageCaptureParameterVector(HandleRef self);
        /// <summary>
        /// Same size and getitem pattern, except that items are object addresses rather than int
        /// codes.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint IImageCaptureParameterVector_size(HandleRef self);
        /// <summary>
        /// Returns the address of the item at the index.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImageCaptureParameterVector_getitem(HandleRef self, int index);
        /// <summary>
        /// Creates an image capture parameter vector object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IImageCaptureParameterVector();

        // IImageCaptureProxy
        [DllImport("VisionDriver")] public static extern IntPtr IImageCaptureProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IImageCaptureProxy(HandleRef self);
        /// <summary>
        /// Returns the size of the encoded stream.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImageCaptureProxy_getStreamLength(HandleRef self);
        /// <summary>
        /// The buffer carries no length, so it must be sized beforehand, for example from
        /// getStreamLength.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImageCaptureProxy_getStream(HandleRef self, byte[] buffer);
        /// <summary>
        /// Width and height come back as uint, while the public IImageCapture exposes them as int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint IImageCaptureProxy_getWidth(HandleRef self);
        /// <summary>
        /// Height as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint IImageCaptureProxy_getHeight(HandleRef self);
        /// <summary>
        /// The format as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImageCaptureProxy_getFormat(HandleRef self);
        /// <summary>
        /// The time stamp as a 64-bit integer.
        /// </summary>
        [DllImport("VisionDriver")] public static extern long IImageCaptureProxy_getTimeStamp(HandleRef self);
        /// <summary>
        /// Takes the property kind as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool IImageCaptureProxy_hasProperty(HandleRef self, int type);
        /// <summary>
        /// Returns the address of the property for the given int kind.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImageCaptureProxy_getProperty(HandleRef self, int type);
        /// <summary>
        /// Returns the address of the image capture object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImageCaptureProxy_getIImageCapture(HandleRef self);

        // IImageFormatJpegProxy
        [DllImport("VisionDriver")] public static extern IntPtr IImageFormatJpegProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IImageFormatJpegProxy(HandleRef self);
        /// <summary>
        /// Quality as a double; the public IImageFormatJpeg documents its range.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IImageFormatJpegProxy_getQuality(HandleRef self);
        /// <summary>
        /// Sets the quality from a double.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IImageFormatJpegProxy_setQuality(HandleRef self, double quality);

        // IImageFormatProxy
        [DllImport("VisionDriver")] public static extern void DeleteImageFormat(HandleRef self);
        /// <summary>
        /// The format type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ImageFormatGetFormatType(HandleRef self);
        /// <summary>
        /// Returns the address of another format object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ImageFormatClone(HandleRef self);
        /// <summary>
        /// Returns the address of the JPEG view of the format.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ImageFormatGetImageFormatJpeg(HandleRef self);

        // IImagePropertyApertureProxy
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyApertureUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteImagePropertyAperture(HandleRef self);
        /// <summary>
        /// The aperture as a double.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double ImagePropertyApertureGetFocalNumber(HandleRef self);

        // IImagePropertyCameraSpecsProxy
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyCameraSpecsUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteImagePropertyCameraSpecs(HandleRef self);
        /// <summary>
        /// Returns the contract-property pointer that ImagePropertyCameraSpecs reads its values
        /// from.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyCameraSpecsGetContractProperty(HandleRef self);

        // IImagePropertyCaptureProxy
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyCaptureUpcast(IntPtr cPtr);

        // IImagePropertyDigitalZoomStepProxy
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyDigitalZoomStepUpcast(IntPtr cPtr);
        /// <summary>
        /// Releases the native digital zoom step property behind a handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void DeleteImagePropertyDigitalZoomStep(HandleRef self);
        /// <summary>
        /// The step as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ImagePropertyDigitalZoomStepGetZoomStep(HandleRef self);

        // IImagePropertyExposureCompensationProxy
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyExposureCompensationUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteImagePropertyExposureCompensation(HandleRef self);
        /// <summary>
        /// The exposure value as a double.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double ImagePropertyExposureCompensationGetExposureValue(HandleRef self);

        // IImagePropertyExposureProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGImagePropertyExposureProxyUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteIImagePropertyExposureProxy(HandleRef self);
        /// <summary>
        /// Returns the address of an exposure object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyExposureProxy_getExposure(HandleRef self);

        // IImagePropertyExtrinsicCameraRelativeToTelescopeProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGImagePropertyExtrinsicCameraRelativeToTelescopeProxyUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteIImagePropertyExtrinsicCameraRelativeToTelescopeProxy(HandleRef self);
        /// <summary>
        /// The imaging property type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImagePropertyExtrinsicCameraRelativeToTelescopeProxy_getImagingPropertyType(HandleRef self);
        /// <summary>
        /// Returns the contract-property pointer for the offset values.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyExtrinsicCameraRelativeToTelescopeProxy_getContractProperty(HandleRef self);

        // IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGImagePropertyExtrinsicTelescopeRelativeToInstrumentProxyUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteIImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy(HandleRef self);
        [DllImport("VisionDriver")] public static extern int IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy_getImagingPropertyType(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy_getContractProperty(HandleRef self);

        // IImagePropertyFlipProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGImagePropertyFlipProxyUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteIImagePropertyFlipProxy(HandleRef self);
        /// <summary>
        /// The flip type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImagePropertyFlipProxy_getFlipType(HandleRef self);

        // IImagePropertyIntrinsicDistortionProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGImagePropertyIntrinsicDistortionProxyUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteIImagePropertyIntrinsicDistortionProxy(HandleRef self);
        /// <summary>
        /// Returns the contract-property pointer for the distortion coefficients.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyIntrinsicDistortionProxy_getContractProperty(HandleRef self);

        // IImagePropertyIntrinsicImageProxy
        [DllImport("VisionDriver")] public static extern IntPtr SWIGImagePropertyIntrinsicImageProxyUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void DeleteIImagePropertyIntrinsicImageProxy(HandleRef self);
        /// <summary>
        /// Returns the contract-property pointer for the sensor window.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyIntrinsicImageProxy_getContractProperty(HandleRef self);

        // IImagePropertyIntrinsicProxy
        [DllImport("VisionDriver")] public static extern IntPtr IIntrinsicImagePropertyProxy_SWIGUpcast(IntPtr cPtr);
        /// <summary>
        /// Returns the address of the intrinsic property.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyQuery_getIntrinsicProperty(HandleRef self);

        // IImagePropertyJpegSettingsProxy
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyJpegSettingsProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IImagePropertyJpegSettingsProxy(HandleRef self);
        /// <summary>
        /// The JPEG quality as a double.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double IImagePropertyJpegSettingsProxy_getQuality(HandleRef self);

        // IImagePropertyOpticalZoomStepProxy
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyOpticalZoomStepProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IImagePropertyOpticalZoomStepProxy(HandleRef self);
        /// <summary>
        /// The step as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImagePropertyOpticalZoomStepProxy_getZoomStep(HandleRef self);

        // IImagePropertyWhiteBalanceProxy
        [DllImport("VisionDriver")] public static extern IntPtr IImagePropertyWhiteBalanceProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IImagePropertyWhiteBalanceProxy(HandleRef self);
        /// <summary>
        /// The white-balance type as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImagePropertyWhiteBalanceProxy_getWhiteBalanceType(HandleRef self);

        // IImagingPropertyProxy
        [DllImport("VisionDriver")] public static extern void delete_IImagingPropertyProxy(HandleRef self);
        /// <summary>
        /// The property kind as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IImagingPropertyProxy_getImagingPropertyType(HandleRef self);
        /// <summary>
        /// Returns the address of another property object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_clone(HandleRef self);
        /// <summary>
        /// The twelve typed getters here match the twelve keys in ImagingPropertyType one for one;
        /// each returns the same property viewed as one kind.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyCameraSpecs(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyExtrinsicCameraRelativeToTelescope(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyExtrinsicTelescopeRelativeToInstrument(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyIntrinsic(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyIntrinsicDistortion(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyIntrinsicImage(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyWhiteBalance(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyDigitalZoomStep(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyOpticalZoomStep(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getCameraImagePropertyCameraId(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getImagePropertyFlip(HandleRef self);
        [DllImport("VisionDriver")] public static extern IntPtr IImagingPropertyProxy_getCameraImagePropertyOrientation(HandleRef self);

        // IPanoramaEstimateProxy
        [DllImport("VisionDriver")] public static extern void delete_IPanoramaEstimateProxy(HandleRef self);
        /// <summary>
        /// Completed and total image counts, as the driver reports them.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IPanoramaEstimateProxy_getImagesCompleted(HandleRef self);
        /// <summary>
        /// Total image count.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int IPanoramaEstimateProxy_getImagesTotal(HandleRef self);
        /// <summary>
        /// Returns the address of the time estimate object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IPanoramaEstimateProxy_getTimeEstimate(HandleRef self);

        // IPanoramaImageListenerProxy
        [DllImport("VisionDriver")] public static extern void delete_IPanoramaImageListenerProxy(HandleRef self);
        /// <summary>
        /// Creates the native panorama image listener.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IPanoramaImageListenerProxy();
        /// <summary>
        /// Calls the native listener method with an update handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IPanoramaImageListenerProxy_onPanoramaUpdate(HandleRef self, HandleRef panoramaUpdate);
        /// <summary>
        /// The delegate must stay reachable while the driver may call it.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IPanoramaImageListenerProxy_director_connect(HandleRef self, IPanoramaImageListenerProxy.SwigDelegateIPanoramaImageListenerProxy_0 cb0);

        // IPanoramicCaptureParameterProxy
        [DllImport("VisionDriver")] public static extern IntPtr IPanoramicCaptureParameterProxy_SWIGSmartPtrUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IPanoramicCaptureParameterProxy(HandleRef self);

        // IPanoramicCaptureParameterVector
        [DllImport("VisionDriver")] public static extern void delete_IPanoramicCaptureParameterVector(HandleRef self);
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint IPanoramicCaptureParameterVector_size(HandleRef self);
        /// <summary>
        /// Returns the address of the item at the index.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IPanoramicCaptureParameterVector_getitem(HandleRef self, int index);
        /// <summary>
        /// Creates a panoramic capture parameter vector object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IPanoramicCaptureParameterVector();

        // ISsiVisionProxy
        [DllImport("VisionDriver")] public static extern IntPtr ISsiVisionProxy_SWIGUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_ISsiVisionProxy(HandleRef self);
        /// <summary>
        /// Returns a CameraInformationVector handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ISsiVisionProxy_listAvailableCameras(HandleRef self);
        /// <summary>
        /// Camera information is passed as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ISsiVisionProxy_hasCamera(HandleRef self, int cameraInformation);
        /// <summary>
        /// Returns the address of the camera for the given int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ISsiVisionProxy_getCamera(HandleRef self, int cameraId);
        /// <summary>
        /// Takes the decoder type as an int code and returns the decoder's address.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ISsiVisionProxy_CreateFrameDecoder(HandleRef self, int type);
        /// <summary>
        /// Takes a handle and returns the address of the vision interface.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr getSsiVision(HandleRef self);

        // IVideoCaptureParameterProxy
        [DllImport("VisionDriver")] public static extern IntPtr IVideoCaptureParameterProxy_SWIGSmartPtrUpcast(IntPtr cPtr);
        [DllImport("VisionDriver")] public static extern void delete_IVideoCaptureParameterProxy(HandleRef self);

        // IVideoCaptureParameterVector
        [DllImport("VisionDriver")] public static extern void delete_IVideoCaptureParameterVector(HandleRef self);
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint IVideoCaptureParameterVector_size(HandleRef self);
        /// <summary>
        /// Creates a video capture parameter vector object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IVideoCaptureParameterVector();
        /// <summary>
        /// Returns the address of the item at the index.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr IVideoCaptureParameterVector_getitem(HandleRef self, int index);

        // IVideoStreamingUpdateListenerProxy
        [DllImport("VisionDriver")] public static extern void delete_IVideoStreamingUpdateListenerProxy(HandleRef self);
        /// <summary>
        /// The method name must equal the driver's export exactly as written, so it must not be
        /// respelled.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IVideoStreamingUpdateListenerProxy_videoStreamigUpdate(HandleRef self, HandleRef arg0);
        /// <summary>
        /// Creates the native frame listener.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_IVideoStreamingUpdateListenerProxy();
        /// <summary>
        /// UpdateDispatchDelegate must stay reachable for as long as frames can arrive.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void IVideoStreamingUpdateListenerProxy_director_connect(HandleRef self, IVideoStreamingUpdateListenerProxy.UpdateDispatchDelegate cb0);

        // ImageFormatTypeVector
        [DllImport("VisionDriver")] public static extern void delete_ImageFormatTypeVector(HandleRef self);
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint ImageFormatTypeVector_size(HandleRef self);
        /// <summary>
        /// Element at index as an int format code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ImageFormatTypeVector_getitem(HandleRef self, int index);
        /// <summary>
        /// Creates an image format type vector object.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_ImageFormatTypeVector();

        // ImagePropertyContainerProxy
        [DllImport("VisionDriver")] public static extern void delete_ImagePropertyContainerProxy(HandleRef self);
        /// <summary>
        /// Properties are added by handle and looked up by int kind.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_ImagePropertyContainerProxy();
        /// <summary>
        /// Returns an ImagingPropertyTypeVector handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyContainerProxy_listSupportedPropertyTypes(HandleRef self);
        /// <summary>
        /// Takes the property kind as an int code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern bool ImagePropertyContainerProxy_hasProperty(HandleRef self, int type);
        /// <summary>
        /// Returns the address of the property for the given kind.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr ImagePropertyContainerProxy_getProperty(HandleRef self, int type);
        /// <summary>
        /// Adds a property by handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern void ImagePropertyContainerProxy_addProperty(HandleRef self, HandleRef imageProperty);

        // ImagingPropertyTypeVector
        [DllImport("VisionDriver")] public static extern void delete_ImagingPropertyTypeVector(HandleRef self);
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint ImagingPropertyTypeVector_size(HandleRef self);
        /// <summary>
        /// Element at index as an int property-kind code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ImagingPropertyTypeVector_getitem(HandleRef self, int index);

        // PanoramaStateUpdateEventProxy
        [DllImport("VisionDriver")] public static extern void delete_PanoramaStateUpdateEventProxy(HandleRef self);
        /// <summary>
        /// Builds a state event from an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_PanoramaStateUpdateEventProxy(int panoramaState);
        /// <summary>
        /// The state as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int PanoramaStateUpdateEventProxy_getState(HandleRef self);

        // PanoramaStatusUpdateEventProxy
        [DllImport("VisionDriver")] public static extern void delete_PanoramaStatusUpdateEventProxy(HandleRef self);
        /// <summary>
        /// Builds a status event from an estimate handle.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_PanoramaStatusUpdateEventProxy(HandleRef estimate);
        /// <summary>
        /// Returns the address of the estimate.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr PanoramaStatusUpdateEventProxy_getEstimate(HandleRef self);

        // PanoramaUpdateEventProxy
        [DllImport("VisionDriver")] public static extern void delete_PanoramaUpdateEventProxy(HandleRef self);
        /// <summary>
        /// Builds an update event from a capture handle and an int index.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr new_PanoramaUpdateEventProxy(HandleRef capture, int index);
        /// <summary>
        /// The image index as an int.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int PanoramaUpdateEventProxy_getImageIndex(HandleRef self);
        /// <summary>
        /// Returns the address of the capture.
        /// </summary>
        [DllImport("VisionDriver")] public static extern IntPtr PanoramaUpdateEventProxy_getCapture(HandleRef self);

        // ResolutionVector
        [DllImport("VisionDriver")] public static extern void delete_ResolutionVector(HandleRef self);
        /// <summary>
        /// Element count as uint.
        /// </summary>
        [DllImport("VisionDriver")] public static extern uint ResolutionVector_size(HandleRef self);
        /// <summary>
        /// Element at index as an int resolution code.
        /// </summary>
        [DllImport("VisionDriver")] public static extern int ResolutionVector_getitem(HandleRef self, int index);

        // TimeEstimateProxy
        [DllImport("VisionDriver")] public static extern void delete_TimeEstimateProxy(HandleRef self);
        /// <summary>
        /// Three separate doubles; a full estimate takes three calls.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double TimeEstimateProxy_getTimeElapsed(HandleRef self);
        /// <summary>
        /// The remaining time.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double TimeEstimateProxy_getTimeRemaining(HandleRef self);
        /// <summary>
        /// The predicted duration.
        /// </summary>
        [DllImport("VisionDriver")] public static extern double TimeEstimateProxy_getPredictedDuration(HandleRef self);

        /// <summary>
        /// Carries a failure reported by the native driver to the wrapper that made the call. The
        /// driver calls the registered callback on the calling thread, so the exception is kept per
        /// thread; wrappers check Pending after every native call.
        /// </summary>
        public static class NativeErrorState
        {
            /// <summary>
            /// Each thread gets its own slot, so an error stored during one thread's call is never
            /// seen by another thread's check. The field has no initializer, so it starts as null
            /// on every thread.
            /// </summary>
            [ThreadStatic]
            private static Exception pending;

            /// <summary>
            /// Held in a static field so the delegate whose function pointer the driver keeps is never
            /// collected.
            /// </summary>
            private static readonly ErrorCallback callback = new ErrorCallback(SetPending);

            /// <summary>
            /// Static field initializers run before this body, so the callback field already holds
            /// its delegate when it is registered.
            /// </summary>
            static NativeErrorState()
            {
                // If the library or the export cannot be found, the exception thrown here is
                // wrapped in a TypeInitializationException, and every later use of the type fails
                // the same way.
                VisionDriver_registerErrorCallback(callback);
            }

            /// <summary>
            /// Does nothing itself; calling it runs the static constructor.
            /// </summary>
            internal static void Initialize()
            {
            }

            /// <summary>
            /// Invoked by the driver. A second report before Retrieve overwrites the first, so only
            /// the most recent error on a thread is kept.
            /// </summary>
            private static void SetPending(string message)
            {
                // The driver's message is wrapped in an SsiException.
                pending = new Brimeto.Ssi.SsiException(message);
            }

            public static bool Pending
            {
                // Only reads the slot and does not clear it. A check that finds Pending true must
                // call Retrieve, or the same exception is still pending when a later, unrelated
                // call is checked.
                get { return pending != null; }
            }

            /// <summary>
            /// Returns the pending exception and clears it.
            /// </summary>
            public static Exception Retrieve()
            {
                // Reads, then clears, so each stored error is handed out once; with nothing
                // pending, it returns null.
                Exception e = pending;
                pending = null;
                return e;
            }

            public static bool CSharpExceptionPending
            {
                // Reads the same per-thread slot as Pending.
                get { return Pending; }
            }

            public static Exception CSharpExceptionRetrieve()
            {
                // Also clears the slot, so calling Retrieve after this for the same error returns
                // null.
                return Retrieve();
            }
        }
    }
}
