/*
 * Extends the camera-feature wrapper with video control. It can start, change and stop video with
 * a vector of capture parameters, read the streaming state, add or remove listeners, get or set
 * the communicator, and fetch an image calibration. The constructor passes the upcast address to
 * the base class and keeps the original address for its own calls, so one wrapper holds two
 * handles to one native object. Disposal deletes through the video type first and then calls the
 * base Dispose, which finds the shared ownership flag already cleared and does not delete again.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICameraFeatureVideoProxy : ICameraFeatureProxy {
  /// <summary>
  /// Holds the address of the native object as the video type. It hides the base field of the same
  /// name, and every method in this class uses this field.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base constructor receives the address converted to the base type, because the base-class
  /// native calls expect that address, which may differ from cPtr.
  /// </summary>
  public ICameraFeatureVideoProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGICameraFeatureVideoProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraFeatureVideoProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraFeatureVideoProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is the base class's field. Clearing it here makes base.Dispose skip its own
        // delete, so the native object is deleted only once.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraFeatureVideoProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs last so the base handle is zeroed as well. Calling Dispose again does nothing,
      // because both handles are then zero.
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    // Only another video wrapper can compare equal here, checked by the video-type address. A
    // plain ICameraFeatureProxy argument gives false even when it wraps the same native object.
    if (obj is ICameraFeatureVideoProxy) {
      equal = (this.swigCPtr.Handle == ((ICameraFeatureVideoProxy) obj).swigCPtr.Handle);
    }

    return equal;
  }

  public override int GetHashCode() {
    return (int) this.swigCPtr.Handle.ToInt64();
  }

	public virtual void addVideoStreamingUpdateListener(IVideoStreamingUpdateListenerProxy listener) {
    // The listener is passed only by its native address, and a null listener becomes a zero
    // pointer.
    Native.ICameraFeatureVideoProxy_addVideoStreamingUpdateListener(swigCPtr, IVideoStreamingUpdateListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void removeVideoStreamingUpdateListener(IVideoStreamingUpdateListenerProxy listener) {
    Native.ICameraFeatureVideoProxy_removeVideoStreamingUpdateListener(swigCPtr, IVideoStreamingUpdateListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void addStreamingStateChangedListener(Brimeto.Ssi.DriverProxy.Common.Wrapper.IStreamingStateChangedListenerProxy listener) {
    Native.ICameraFeatureVideoProxy_addStreamingStateChangedListener(swigCPtr, Brimeto.Ssi.DriverProxy.Common.Wrapper.IStreamingStateChangedListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void removeStreamingStateChangedListener(Brimeto.Ssi.DriverProxy.Common.Wrapper.IStreamingStateChangedListenerProxy listener) {
    Native.ICameraFeatureVideoProxy_removeStreamingStateChangedListener(swigCPtr, Brimeto.Ssi.DriverProxy.Common.Wrapper.IStreamingStateChangedListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual Brimeto.Ssi.DriverProxy.Common.Wrapper.StreamingStateProxy getVideoStreamingState() {
    // The native int is cast straight to the enum with no range check, so an unknown value comes
    // back as an unnamed enum value.
    Brimeto.Ssi.DriverProxy.Common.Wrapper.StreamingStateProxy ret = (Brimeto.Ssi.DriverProxy.Common.Wrapper.StreamingStateProxy)Native.ICameraFeatureVideoProxy_getVideoStreamingState(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

	public virtual void startVideo(ICaptureParameterVector captureParameters) {
    // The parameters go to native code by address, and a null vector is passed as a zero pointer.
    Native.ICameraFeatureVideoProxy_startVideo(swigCPtr, ICaptureParameterVector.getCPtr(captureParameters));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void stopVideo() {
    Native.ICameraFeatureVideoProxy_stopVideo(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void changeVideo(ICaptureParameterVector captureParameters) {
    Native.ICameraFeatureVideoProxy_changeVideo(swigCPtr, ICaptureParameterVector.getCPtr(captureParameters));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual Brimeto.Ssi.DriverProxy.Common.Wrapper.ICommunicatorProxy getCommunicator() {
    IntPtr cPtr = Native.ICameraFeatureVideoProxy_getCommunicator(swigCPtr);
    // The returned wrapper does not own the communicator, so disposing the wrapper does not delete
    // it.
    Brimeto.Ssi.DriverProxy.Common.Wrapper.ICommunicatorProxy ret = (cPtr == IntPtr.Zero) ? null : new Brimeto.Ssi.DriverProxy.Common.Wrapper.ICommunicatorProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

	public virtual void setCommunicator(Brimeto.Ssi.DriverProxy.Common.Wrapper.ICommunicatorProxy communicator) {
    Native.ICameraFeatureVideoProxy_setCommunicator(swigCPtr, Brimeto.Ssi.DriverProxy.Common.Wrapper.ICommunicatorProxy.getCPtr(communicator));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual ImagePropertyContainerProxy getImageCalibration(double ha, double va) {
    IntPtr cPtr = Native.ICameraFeatureVideoProxy_getImageCalibration(swigCPtr, ha, va);
    // The calibration container is owned by the returned wrapper, so disposing that wrapper frees
    // it. ha and va are passed to native code unchanged.
    ImagePropertyContainerProxy ret = (cPtr == IntPtr.Zero) ? null : new ImagePropertyContainerProxy(cPtr, true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
