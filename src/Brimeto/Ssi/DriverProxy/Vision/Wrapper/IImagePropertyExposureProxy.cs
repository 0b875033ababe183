/*
 * Wraps a native exposure image property, keeping its own pointer while the base class holds the
 * upcast one. Dispose, called directly or from the finalizer, frees the native object only if this
 * wrapper owns it. getExposure returns a non-owning wrapper and turns a pending native error into
 * an exception.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

 
public class IImagePropertyExposureProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyExposureProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGImagePropertyExposureProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyExposureProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyExposureProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete so that a repeated Dispose cannot free the same
          // native object twice.
          swigCMemOwn = false;
          
     Native.DeleteIImagePropertyExposureProxy(swigCPtr);
       
}
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is IImagePropertyExposureProxy)
      equal = (swigCPtr.Handle.ToInt64() == ((IImagePropertyExposureProxy)obj).swigCPtr.Handle.ToInt64());
    return equal;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual IExposureProxy getExposure() {
    IntPtr cPtr = Native.IImagePropertyExposureProxy_getExposure(swigCPtr);
    // A zero native pointer gives null, and the error check below runs only after the wrapper has
    // been built.
    IExposureProxy ret = (cPtr == IntPtr.Zero) ? null : new IExposureProxy(cPtr, false);
    if (Native.NativeErrorState.CSharpExceptionPending)
      throw Native.NativeErrorState.CSharpExceptionRetrieve();
    return ret;
  }

} 

}
