/*
 * Base wrapper for a native sensor interface pointer, with equality and hashing by native address.
 * Whether Dispose deletes the native object depends on the ownership flag. The sensor creates the
 * proxies it hands out as non-owning.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Common.Wrapper {

/// <summary>
/// Root proxy of a native sensor interface. Derived interface proxies hand it their upcast pointer
/// and share its cMemoryOwn flag.
/// </summary>
public class ISsiInterfaceProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public ISsiInterfaceProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ISsiInterfaceProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISsiInterfaceProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // A non-owning wrapper, such as one returned for a sensor interface, only zeroes its
        // pointer and leaves the native object alone.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ISsiInterfaceProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ISsiInterfaceProxy)) {
      return false;
    }
    return ((ISsiInterfaceProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

}

}
