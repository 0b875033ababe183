/*
 * Wraps a native camera object behind a HandleRef so managed code can read the camera's
 * information and look up its imaging properties and features by enum type. Each query passes the
 * stored handle and the enum's integer value to a Native function. It then checks
 * Native.NativeErrorState and throws the retrieved exception if one is pending, so native errors
 * surface as exceptions after the call returns.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICameraProxy : global::System.IDisposable {
  /// <summary>
  /// Pairing the pointer with this wrapper keeps the wrapper alive for the length of each native
  /// call that receives it.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; Dispose clears the flag first, so one wrapper
  /// deletes at most once.
  /// </summary>
  protected bool swigCMemOwn;

  public ICameraProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(ICameraProxy obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraProxy() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock and zeroes the handle, so a second call finds a zero handle and does no more
  /// native work; SuppressFinalize stops the finalizer from running after an explicit call.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.DELETE_ICameraProxy(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICameraProxy) {
      IntPtr cptrObj = ((ICameraProxy)obj).swigCPtr.Handle;
      equal = (cptrObj.ToInt64() == swigCPtr.Handle.ToInt64());
    }
    return equal;
  }

  /// <summary>
  /// Casting the 64-bit handle value to int keeps its low 32 bits, so wrappers that Equals finds
  /// equal also hash alike.
  /// </summary>
  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual CameraInformationProxy getCameraInfo() {
    int ret = Native.ICameraProxy_getCameraInfo(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return (CameraInformationProxy)ret;
  }

  public virtual bool hasProperty(ImagingPropertyTypeProxy type) {
    bool ret = Native.ICameraProxy_hasProperty(swigCPtr, (int)type);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual IImagingPropertyProxy getProperty(ImagingPropertyTypeProxy type) {
    IntPtr cPtr = Native.ICameraProxy_getProperty(swigCPtr, (int)type);
    // A zero pointer maps to null; the wrapper is built with ownership false, so disposing it
    // never deletes the native property.
    IImagingPropertyProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagingPropertyProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool hasFeature(CameraFeatureTypeProxy type) {
    bool ret = Native.ICameraProxy_hasFeature(swigCPtr, (int)type);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual ICameraFeatureProxy getFeature(CameraFeatureTypeProxy type) {
    IntPtr cPtr = Native.ICameraProxy_getFeature(swigCPtr, (int)type);
    ICameraFeatureProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new ICameraFeatureProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
