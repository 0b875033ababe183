/*
 * Exposes a native panorama feature: listener registration, a state query, start, stop and an
 * estimate. The constructor passes the upcast pointer to the base feature wrapper and keeps the
 * derived pointer for its own calls. The two levels share one ownership flag. Each call checks the
 * shared native error state afterward and throws any pending error.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

/// <summary>
/// Panorama feature wrapper. It holds its own pointer to the derived type, while the base holds the
/// upcast pointer.
/// </summary>
public class ICameraFeaturePanoramaProxy : ICameraFeatureProxy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast conversion runs before this constructor body, so the base is initialized with the
  /// converted pointer first.
  /// </summary>
  public ICameraFeaturePanoramaProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICameraFeaturePanoramaProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraFeaturePanoramaProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraFeaturePanoramaProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is shared with the base; clearing it here keeps base.Dispose from deleting
        // the same object again through the upcast pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraFeaturePanoramaProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // base.Dispose takes the same lock again, which is allowed because Monitor locks are
      // reentrant on one thread.
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICameraFeaturePanoramaProxy) {
      // Compares derived pointers only. A plain base feature wrapper of the same object is never
      // equal, because the type test fails first.
      equal = (this.swigCPtr.Handle == ((ICameraFeaturePanoramaProxy) obj).swigCPtr.Handle);
    }

    return equal;
  }

  public override int GetHashCode() {
    return (int) this.swigCPtr.Handle.ToInt64();
  }

	/// <summary>
	/// Only the listener's native pointer is passed, so the caller keeps the listener alive while
	/// it is registered.
	/// </summary>
	public virtual void addPanoramaStateListener(IPanoramaStateListenerProxy listener) {
    // A null listener is sent as a zero pointer through getCPtr.
    Native.ICameraFeaturePanoramaProxy_addPanoramaStateListener(swigCPtr, IPanoramaStateListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void removePanoramaStateListener(IPanoramaStateListenerProxy listener) {
    // Removal identifies the listener by the same native pointer used to add it, so the same
    // wrapper, or one around the same address, must be passed.
    Native.ICameraFeaturePanoramaProxy_removePanoramaStateListener(swigCPtr, IPanoramaStateListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void addPanoramaImageListener(IPanoramaImageListenerProxy listener) {
    Native.ICameraFeaturePanoramaProxy_addPanoramaImageListener(swigCPtr, IPanoramaImageListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void removePanoramaImageListener(IPanoramaImageListenerProxy listener) {
    Native.ICameraFeaturePanoramaProxy_removePanoramaImageListener(swigCPtr, IPanoramaImageListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void addPanoramaStatusListener(IPanoramaStatusListenerProxy listener) {
    Native.ICameraFeaturePanoramaProxy_addPanoramaStatusListener(swigCPtr, IPanoramaStatusListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void removePanoramaStatusListener(IPanoramaStatusListenerProxy listener) {
    Native.ICameraFeaturePanoramaProxy_removePanoramaStatusListener(swigCPtr, IPanoramaStatusListenerProxy.getCPtr(listener));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual PanoramaStateProxy getPanoramaState() {
    // The native int is cast to PanoramaStateProxy, so the result depends on that enum's
    // declaration order.
    PanoramaStateProxy ret = (PanoramaStateProxy)Native.ICameraFeaturePanoramaProxy_getPanoramaState(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

	public virtual void startPanorama(ICaptureParameterVector captureParameters) {
    // A null vector is passed as a zero pointer. Keeping the vector referenced also keeps its
    // parameter wrappers, and so their native objects, alive.
    Native.ICameraFeaturePanoramaProxy_startPanorama(swigCPtr, ICaptureParameterVector.getCPtr(captureParameters));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual void stopPanorama() {
    Native.ICameraFeaturePanoramaProxy_stopPanorama(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

	public virtual IPanoramaEstimateProxy estimatePanorama(ICaptureParameterVector captureParameters) {
    IntPtr cPtr = Native.ICameraFeaturePanoramaProxy_estimatePanorama(swigCPtr, ICaptureParameterVector.getCPtr(captureParameters));
    // The estimate is a new native object owned by the returned wrapper.
    IPanoramaEstimateProxy ret = (cPtr == IntPtr.Zero) ? null : new IPanoramaEstimateProxy(cPtr, true);
    // The error check comes after the wrapper is created. An estimate built before a native error
    // is raised is therefore still owned by a wrapper and freed when that wrapper is finalized.
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
