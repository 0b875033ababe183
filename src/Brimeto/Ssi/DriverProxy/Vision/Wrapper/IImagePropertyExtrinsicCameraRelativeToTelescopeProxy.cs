/*
 * Wraps a native extrinsic camera-relative-to-telescope image property, keeping its own pointer
 * while the base class holds the upcast one. Dispose, called directly or from the finalizer, frees
 * the native object only when this wrapper owns it, then hands off to the base. The property type
 * comes back from native code as an integer. The static getContractProperty reaches the matching
 * contract-side wrapper without taking ownership of it.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;



namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

 
public class IImagePropertyExtrinsicCameraRelativeToTelescopeProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyExtrinsicCameraRelativeToTelescopeProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGImagePropertyExtrinsicCameraRelativeToTelescopeProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyExtrinsicCameraRelativeToTelescopeProxy obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
    // NullReferenceException being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyExtrinsicCameraRelativeToTelescopeProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          
     Native.DeleteIImagePropertyExtrinsicCameraRelativeToTelescopeProxy(swigCPtr);
       
}
        // Zeroing the handle makes any later Dispose call skip the delete block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is IImagePropertyExtrinsicCameraRelativeToTelescopeProxy)
      equal = (swigCPtr.Handle.ToInt64() == ((IImagePropertyExtrinsicCameraRelativeToTelescopeProxy)obj).swigCPtr.Handle.ToInt64());
    return equal;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public override ImagingPropertyTypeProxy getImagingPropertyType() {
    int ret = Native.IImagePropertyExtrinsicCameraRelativeToTelescopeProxy_getImagingPropertyType(swigCPtr);
    if (Native.NativeErrorState.CSharpExceptionPending) throw Native.NativeErrorState.CSharpExceptionRetrieve();
    // The cast does not check the value, so an integer outside the enum's named members still
    // comes back as that number.
    return (ImagingPropertyTypeProxy)ret;
  }

  public static Brimeto.ContractsProxy.Wrapper.IExtrinsicCameraRelativeToTelescopeImagePropertyProxy getContractProperty(IImagePropertyExtrinsicCameraRelativeToTelescopeProxy iObj) {
    IntPtr cPtr = Native.IImagePropertyExtrinsicCameraRelativeToTelescopeProxy_getContractProperty(IImagePropertyExtrinsicCameraRelativeToTelescopeProxy.getCPtr(iObj));
    Brimeto.ContractsProxy.Wrapper.IExtrinsicCameraRelativeToTelescopeImagePropertyProxy ret = (cPtr == IntPtr.Zero) ? null : new Brimeto.ContractsProxy.Wrapper.IExtrinsicCameraRelativeToTelescopeImagePropertyProxy(cPtr, false);
    if (Native.NativeErrorState.CSharpExceptionPending) throw Native.NativeErrorState.CSharpExceptionRetrieve();
    return ret;
  }

} 

}
