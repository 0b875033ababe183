/*
 * Wraps a native intrinsic distortion image property, keeping its own pointer beside the upcast
 * one held by the base class. Dispose, called directly or from the finalizer, deletes the native
 * object only when this wrapper owns it and then releases the base side. The static
 * getContractProperty fetches the linked contract-side distortion property as a non-owning
 * wrapper, so disposing that wrapper never deletes it.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

 
public class IImagePropertyIntrinsicDistortionProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyIntrinsicDistortionProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGImagePropertyIntrinsicDistortionProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyIntrinsicDistortionProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyIntrinsicDistortionProxy() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps a finalizer-thread Dispose and a caller's Dispose from both passing the
    // handle check.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          
     Native.DeleteIImagePropertyIntrinsicDistortionProxy(swigCPtr);
       
}
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is IImagePropertyIntrinsicDistortionProxy)
      equal = (swigCPtr.Handle.ToInt64() == ((IImagePropertyIntrinsicDistortionProxy)obj).swigCPtr.Handle.ToInt64());
    return equal;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public static Brimeto.ContractsProxy.Wrapper.IIntrinsicDistortionImagePropertyProxy getContractProperty(IImagePropertyIntrinsicDistortionProxy iObj) {
    IntPtr cPtr = Native.IImagePropertyIntrinsicDistortionProxy_getContractProperty(IImagePropertyIntrinsicDistortionProxy.getCPtr(iObj));
    Brimeto.ContractsProxy.Wrapper.IIntrinsicDistortionImagePropertyProxy ret = (cPtr == IntPtr.Zero) ? null : new Brimeto.ContractsProxy.Wrapper.IIntrinsicDistortionImagePropertyProxy(cPtr, false);
    // This check runs after the wrapper is built, so a pending native error discards it and throws
    // instead.
    if (Native.NativeErrorState.CSharpExceptionPending) throw Native.NativeErrorState.CSharpExceptionRetrieve();
    return ret;
  }

} 

}
