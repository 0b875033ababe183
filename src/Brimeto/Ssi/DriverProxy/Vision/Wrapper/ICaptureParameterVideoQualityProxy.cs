/*
 * Exposes a native video-quality capture parameter to managed code as a double that can be read
 * and written. Each getter or setter passes the held handle to Native, then throws any error the
 * native side left pending. Disposal deletes the native object only when this wrapper owns it,
 * then hands off to the base wrapper.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterVideoQualityProxy : ICaptureParameterProxy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer while this class keeps the original one, so each layer
  /// reaches the same native object through its own handle.
  /// </summary>
  public ICaptureParameterVideoQualityProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterVideoQualityProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterVideoQualityProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterVideoQualityProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The ownership flag lives in the base and is cleared before deleting, so a second
        // Dispose, the finalizer, or base.Dispose never sees it set again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterVideoQualityProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    ICaptureParameterVideoQualityProxy o = obj as ICaptureParameterVideoQualityProxy;
    return (o != null && (swigCPtr.Handle.ToInt64() == o.swigCPtr.Handle.ToInt64()));
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual double getVideoQuality() {
    double ret = Native.ICaptureParameterVideoQualityProxy_getVideoQuality(swigCPtr);
    // A pending native error discards the value just read and surfaces as the retrieved exception
    // instead.
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setVideoQuality(double quality) {
    Native.ICaptureParameterVideoQualityProxy_setVideoQuality(swigCPtr, quality);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
