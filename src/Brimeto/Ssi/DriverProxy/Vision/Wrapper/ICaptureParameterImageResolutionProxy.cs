/*
 * Wraps a native image-resolution capture parameter, letting managed code list supported
 * resolutions, test one, and read or set the current one. It sits on the image capture parameter
 * base, which receives an upcast pointer while this class keeps its own for its native calls.
 * After each call, any pending native error is thrown as an exception.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterImageResolutionProxy : IImageCaptureParameterProxy {
  private HandleRef swigCPtr;

  public ICaptureParameterImageResolutionProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterImageResolutionProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterImageResolutionProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterImageResolutionProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // After the first Dispose the handle is zero, so later calls skip the native delete.
      if (this.swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterImageResolutionProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ICaptureParameterImageResolutionProxy)) {
      return false;
    }
    return ((ICaptureParameterImageResolutionProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    // On 64-bit processes the address is cut to its low 32 bits, yet equal wrappers still hash
    // alike because Equals compares the same address.
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual ResolutionVector listSupportedResolutions() {
    // The vector wrapper owns the returned list and frees it on Dispose.
    ResolutionVector ret = new ResolutionVector(Native.ICaptureParameterImageResolutionProxy_listSupportedResolutions(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool isSupported(ResolutionProxy imageResolution) {
    // The enum is passed as its underlying int value.
    bool ret = Native.ICaptureParameterImageResolutionProxy_isSupported(swigCPtr, (int)imageResolution);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual ResolutionProxy getResolution() {
    int ret = Native.ICaptureParameterImageResolutionProxy_getResolution(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    // The native int is cast without a range check, so a value matching no ResolutionProxy member
    // is still returned as that enum type.
    return (ResolutionProxy)ret;
  }

  public virtual void setResolution(ResolutionProxy resolution) {
    Native.ICaptureParameterImageResolutionProxy_setResolution(swigCPtr, (int)resolution);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
