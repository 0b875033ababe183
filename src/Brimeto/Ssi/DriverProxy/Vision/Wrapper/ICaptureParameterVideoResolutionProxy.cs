/*
 * Exposes a native video-resolution capture parameter, letting callers list the supported
 * resolutions, test one, and read or set the current one. Enum values cross the boundary as plain
 * ints and are cast back on return. Every native call is followed by a check of
 * Native.NativeErrorState, which turns a pending native error into a thrown exception. The wrapper
 * holds its own handle beside the one given to its base, and Dispose clears both.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterVideoResolutionProxy : IVideoCaptureParameterProxy {
  private HandleRef swigCPtr;

  public ICaptureParameterVideoResolutionProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterVideoResolutionProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterVideoResolutionProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterVideoResolutionProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterVideoResolutionProxy(swigCPtr);
        }
        // Zeroing the handle after release makes later Dispose calls skip the native delete.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    ICaptureParameterVideoResolutionProxy o = obj as ICaptureParameterVideoResolutionProxy;
    return (o != null && (swigCPtr.Handle.ToInt64() == o.swigCPtr.Handle.ToInt64()));
  }

  public override int GetHashCode() {
    // Only the low 32 bits of the address survive the cast, e.g. 0x1_0000_0010 hashes to 16.
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual ResolutionVector listSupportedResolutions() {
    // Passing true makes the returned vector responsible for freeing the native list it wraps.
    ResolutionVector ret = new ResolutionVector(Native.ICaptureParameterVideoResolutionProxy_listSupportedResolutions(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool isSupported(ResolutionProxy videoResolution) {
    // The enum's numeric value is sent as an int, so native and managed enum numbering must match.
    bool ret = Native.ICaptureParameterVideoResolutionProxy_isSupported(swigCPtr, (int)videoResolution);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual ResolutionProxy getResolution() {
    ResolutionProxy ret = (ResolutionProxy)Native.ICaptureParameterVideoResolutionProxy_getResolution(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setResolution(ResolutionProxy resolution) {
    Native.ICaptureParameterVideoResolutionProxy_setResolution(swigCPtr, (int)resolution);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
