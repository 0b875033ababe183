/*
 * Wraps a native extrinsic telescope-relative-to-instrument image property, keeping its own
 * pointer beside the upcast one held by the base class. Dispose deletes the native object only
 * when this wrapper owns it, then releases the base side. Equality and hashing both follow the
 * native address. The static getContractProperty returns the linked contract-side property as a
 * non-owning wrapper, or null.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

 
public class IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer, while swigCPtr keeps this type's own pointer, which the
  /// native calls in this class use.
  /// </summary>
  public IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGImagePropertyExtrinsicTelescopeRelativeToInstrumentProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          
     Native.DeleteIImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy(swigCPtr);
       
}
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs whether or not a delete happened, so the finalizer never fires for a wrapper
      // that is already disposed.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    // Two disposed wrappers both hold a zero handle and so compare equal.
    if (obj is IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy)
      equal = (swigCPtr.Handle.ToInt64() == ((IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy)obj).swigCPtr.Handle.ToInt64());
    return equal;
  }

  public override int GetHashCode() {
    // Truncating the 64-bit address keeps the hash consistent with Equals; for example,
    // 0x100000020 hashes to 0x20 (32) in the default unchecked context.
    return (int)swigCPtr.Handle.ToInt64();
  }

  public override ImagingPropertyTypeProxy getImagingPropertyType() {
    int ret = Native.IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy_getImagingPropertyType(swigCPtr);
    if (Native.NativeErrorState.CSharpExceptionPending) throw Native.NativeErrorState.CSharpExceptionRetrieve();
    return (ImagingPropertyTypeProxy)ret;
  }

  public static Brimeto.ContractsProxy.Wrapper.IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy getContractProperty(IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy iObj) {
    IntPtr cPtr = Native.IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy_getContractProperty(IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy.getCPtr(iObj));
    Brimeto.ContractsProxy.Wrapper.IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy ret = (cPtr == IntPtr.Zero) ? null : new Brimeto.ContractsProxy.Wrapper.IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy(cPtr, false);
    if (Native.NativeErrorState.CSharpExceptionPending) throw Native.NativeErrorState.CSharpExceptionRetrieve();
    return ret;
  }

} 

}
