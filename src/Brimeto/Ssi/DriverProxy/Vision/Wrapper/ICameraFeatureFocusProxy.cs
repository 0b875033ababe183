namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

/// <summary>
/// Focus feature wrapper; it adds no members to the base feature.
/// </summary>
public class ICameraFeatureFocusProxy : ICameraFeatureProxy {
  private HandleRef swigCPtr;

  public ICameraFeatureFocusProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICameraFeatureFocusProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraFeatureFocusProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraFeatureFocusProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is shared with the base; clearing it here keeps base.Dispose from deleting
        // the same object again through the upcast pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraFeatureFocusProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICameraFeatureFocusProxy) {
      equal = (this.swigCPtr.Handle == ((ICameraFeatureFocusProxy) obj).swigCPtr.Handle);
    }

    return equal;
  }

  public override int GetHashCode() {
    return (int) this.swigCPtr.Handle.ToInt64();
  }

}

}
