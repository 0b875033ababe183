/*
 * Wraps a native focus-state-changed event behind a handle: it builds the native object from a
 * FocusStateProxy value, reads that state back, and frees the native memory on Dispose or
 * finalization. After each native call, any pending NativeErrorState error is rethrown. Equality
 * and hashing use the wrapped native address, not the state.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;

public class FocusStateChangedEventProxy: IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal FocusStateChangedEventProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetEventHandle(FocusStateChangedEventProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FocusStateChangedEventProxy() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared and the handle zeroed before returning, so a second call, such as from
  /// the finalizer, deletes nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.delete_FocusStateChangedEventProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The state crosses to native code as an int, and this instance owns the new native object.
  /// </summary>
  public FocusStateChangedEventProxy(FocusStateProxy state) : this(global::CaptureParameters.Native.new_FocusStateChangedEventProxy((int)state), true) {
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
  }

  public FocusStateProxy getState() {
    FocusStateProxy ret = (FocusStateProxy)global::CaptureParameters.Native.FocusStateChangedEventProxy_getState(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is FocusStateChangedEventProxy)
      equal = (((FocusStateChangedEventProxy)obj).swigCPtr.Handle == this.swigCPtr.Handle);
    return equal;
  }

  public override int GetHashCode() {
    // The 64-bit address is truncated to int, so objects that are equal by handle hash alike.
    return (int)this.swigCPtr.Handle.ToInt64();
  }

}

}
