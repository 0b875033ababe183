/*
 * Wraps a native camera-feature object behind a HandleRef so managed code can read its feature
 * type, list the capture parameter types it supports, and create capture parameters for it. The
 * swigCMemOwn flag decides whether Dispose deletes the native object, whether Dispose is called
 * directly or from the finalizer, and subclasses share that flag. After each native call the code
 * checks Native.NativeErrorState and throws any pending native error. The static getCameraFeature*
 * methods return typed views of the same native object, and those views never own it.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICameraFeatureProxy : IDisposable {
  /// <summary>
  /// Holds the native address together with this wrapper, so the wrapper stays reachable while a
  /// native call that receives the handle is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object. The flag is cleared before the delete, so a
  /// second Dispose cannot delete the object twice.
  /// </summary>
  protected bool swigCMemOwn;

  public ICameraFeatureProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraFeatureProxy obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of this
    // method throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraFeatureProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock keeps concurrent Dispose calls from running at the same time. Once the handle is
    // zeroed, later calls, including the one from the finalizer, leave native memory alone.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraFeatureProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICameraFeatureProxy) {
      // Equality is by native address, so two wrappers around the same pointer compare equal even
      // when only one of them owns it.
      equal = (this.swigCPtr.Handle == ((ICameraFeatureProxy) obj).swigCPtr.Handle);
    }

    return equal;
  }

  public override int GetHashCode() {
    // In the default unchecked context the cast keeps the low 32 bits of the address. For example,
    // 0x100000010 hashes to 16. Equal addresses still give equal hashes.
    return (int) this.swigCPtr.Handle.ToInt64();
  }

	public virtual CameraFeatureTypeProxy getFeatureType() {
    CameraFeatureTypeProxy ret = (CameraFeatureTypeProxy)Native.ICameraFeatureProxy_getFeatureType(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

	public virtual CaptureParameterTypeVector listSupportedCaptureParameterTypes() {
    // The returned vector is marked as owner, so disposing it frees the native list.
    CaptureParameterTypeVector ret = new CaptureParameterTypeVector(Native.ICameraFeatureProxy_listSupportedCaptureParameterTypes(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

	public virtual bool isSupported(CaptureParameterTypeProxy captureParameterType) {
    bool ret = Native.ICameraFeatureProxy_isSupported(swigCPtr, (int)captureParameterType);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

	public virtual ICaptureParameterProxy createCaptureParameter(CaptureParameterTypeProxy type) {
    IntPtr cPtr = Native.ICameraFeatureProxy_createCaptureParameter(swigCPtr, (int)type);
    // The new wrapper owns the native parameter. A zero pointer yields null instead of a wrapper.
    ICaptureParameterProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterProxy(cPtr, true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICameraFeatureImageProxy getCameraFeatureImage(ICameraFeatureProxy iObj) {
    IntPtr cPtr = Native.ICameraFeatureProxy_getCameraFeatureImage(ICameraFeatureProxy.getCPtr(iObj));
    // The view does not own its object because it points at the same native object as iObj.
    // Disposing the view leaves that object alive, and the view must not be used after iObj's
    // native object is deleted.
    ICameraFeatureImageProxy ret = (cPtr == IntPtr.Zero) ? null : new ICameraFeatureImageProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICameraFeatureVideoProxy getCameraFeatureVideo(ICameraFeatureProxy iObj) {
    IntPtr cPtr = Native.ICameraFeatureProxy_getCameraFeatureVideo(ICameraFeatureProxy.getCPtr(iObj));
    ICameraFeatureVideoProxy ret = (cPtr == IntPtr.Zero) ? null : new ICameraFeatureVideoProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICameraFeatureFocusProxy getCameraFeatureFocus(ICameraFeatureProxy iObj) {
    IntPtr cPtr = Native.ICameraFeatureProxy_getCameraFeatureFocus(ICameraFeatureProxy.getCPtr(iObj));
    ICameraFeatureFocusProxy ret = (cPtr == IntPtr.Zero) ? null : new ICameraFeatureFocusProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICameraFeaturePanoramaProxy getCameraFeaturePanorama(ICameraFeatureProxy iObj) {
    IntPtr cPtr = Native.ICameraFeatureProxy_getCameraFeaturePanorama(ICameraFeatureProxy.getCPtr(iObj));
    ICameraFeaturePanoramaProxy ret = (cPtr == IntPtr.Zero) ? null : new ICameraFeaturePanoramaProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }
}

}
