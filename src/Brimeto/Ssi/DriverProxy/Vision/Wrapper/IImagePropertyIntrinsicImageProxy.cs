/*
 * Wraps a native intrinsic image property, keeping its own pointer beside the upcast one held by
 * the base class, and deletes that object on Dispose only when this wrapper owns it. The static
 * getContractProperty passes the wrapper's handle, or a zero one for null, to native code and
 * returns the result as a non-owning IIntrinsicCroppingPropertyProxy.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

 
public class IImagePropertyIntrinsicImageProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyIntrinsicImageProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGImagePropertyIntrinsicImageProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyIntrinsicImageProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyIntrinsicImageProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          
     Native.DeleteIImagePropertyIntrinsicImageProxy(swigCPtr);
       
}
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is IImagePropertyIntrinsicImageProxy)
      equal = (swigCPtr.Handle.ToInt64() == ((IImagePropertyIntrinsicImageProxy)obj).swigCPtr.Handle.ToInt64());
    return equal;
  }

  public override int GetHashCode() {
    // Hash and Equals both derive from the native address, so wrappers made separately around one
    // native object match in hash-based collections.
    return (int)swigCPtr.Handle.ToInt64();
  }

  public static Brimeto.ContractsProxy.Wrapper.IIntrinsicCroppingPropertyProxy getContractProperty(IImagePropertyIntrinsicImageProxy iObj) {
    IntPtr cPtr = Native.IImagePropertyIntrinsicImageProxy_getContractProperty(IImagePropertyIntrinsicImageProxy.getCPtr(iObj));
    // A zero native pointer gives null rather than a wrapper.
    Brimeto.ContractsProxy.Wrapper.IIntrinsicCroppingPropertyProxy ret = (cPtr == IntPtr.Zero) ? null : new Brimeto.ContractsProxy.Wrapper.IIntrinsicCroppingPropertyProxy(cPtr, false);
    if (Native.NativeErrorState.CSharpExceptionPending) throw Native.NativeErrorState.CSharpExceptionRetrieve();
    return ret;
  }

} 

}
