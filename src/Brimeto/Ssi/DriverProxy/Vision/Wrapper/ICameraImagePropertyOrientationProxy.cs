/*
 * Wraps a native imaging property whose getOrientation returns a string read from native code.
 * Like the other IImagingPropertyProxy subtypes, it holds its own subtype handle and passes the
 * upcast address to the base constructor. When the wrapper owns the native object, Dispose deletes
 * it through the orientation type and clears the inherited flag before calling the base Dispose.
 * Repeated calls skip the delete because the handle is already zero.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICameraImagePropertyOrientationProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public ICameraImagePropertyOrientationProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGICameraImagePropertyOrientationProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraImagePropertyOrientationProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraImagePropertyOrientationProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraImagePropertyOrientationProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICameraImagePropertyOrientationProxy) {
      equal = (this.swigCPtr.Handle == ((ICameraImagePropertyOrientationProxy) obj).swigCPtr.Handle);
    }

    return equal;
  }

  public override int GetHashCode() {
    return (int) this.swigCPtr.Handle.ToInt64();
  }

	public virtual string getOrientation() {
    // The string is converted to a managed string by the interop layer when the call returns. The
    // error check comes afterwards, so a pending error discards the converted value.
    string ret = Native.ICameraImagePropertyOrientationProxy_getOrientation(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
