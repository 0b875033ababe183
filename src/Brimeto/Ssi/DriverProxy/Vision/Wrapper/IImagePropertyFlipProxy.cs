/*
 * Wraps a native flip image property, keeping its own pointer beside the upcast one held by the
 * base class, and frees the native object on Dispose only if this wrapper owns it. getFlipType
 * reads the flip kind from native code as an integer and casts it to FlipTypeProxy.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

 
public class IImagePropertyFlipProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyFlipProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGImagePropertyFlipProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyFlipProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyFlipProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          
     Native.DeleteIImagePropertyFlipProxy(swigCPtr);
       
}
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Equality means wrapping the same native address, and obj must be an IImagePropertyFlipProxy or
  /// derived from it.
  /// </summary>
  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is IImagePropertyFlipProxy)
      equal = (swigCPtr.Handle.ToInt64() == ((IImagePropertyFlipProxy)obj).swigCPtr.Handle.ToInt64());
    return equal;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual FlipTypeProxy getFlipType() {
    int ret = Native.IImagePropertyFlipProxy_getFlipType(swigCPtr);
    if (Native.NativeErrorState.CSharpExceptionPending) throw Native.NativeErrorState.CSharpExceptionRetrieve();
    return (FlipTypeProxy)ret;
  }

} 

}
