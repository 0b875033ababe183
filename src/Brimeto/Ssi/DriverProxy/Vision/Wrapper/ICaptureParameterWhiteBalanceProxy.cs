/*
 * Exposes a native white-balance capture parameter, letting callers list the supported
 * white-balance types, test one, and read or set the active type. Unlike the other capture
 * parameter wrappers, it has no wrapper base class and keeps its own ownership flag. Every call
 * sends the handle to Native, then throws if Native.NativeErrorState reports a pending error.
 * Dispose, also run by the finalizer, deletes the native object only when owned.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterWhiteBalanceProxy : global::System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object on disposal; false for pointers borrowed
  /// from elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false the native object outlives this wrapper and is never deleted here.
  /// </summary>
  public ICaptureParameterWhiteBalanceProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterWhiteBalanceProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterWhiteBalanceProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serializes an explicit Dispose with the finalizer's call.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterWhiteBalanceProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called even when the handle was already zero, so the finalizer is skipped for any disposed
      // instance.
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    ICaptureParameterWhiteBalanceProxy o = obj as ICaptureParameterWhiteBalanceProxy;
    // Compares native addresses, not parameter values, so distinct native objects with equal
    // settings are unequal.
    return (o != null && (swigCPtr.Handle.ToInt64() == o.swigCPtr.Handle.ToInt64()));
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual WhiteBalanceTypeVector listSupportedWhiteBalanceTypes() {
    WhiteBalanceTypeVector ret = new WhiteBalanceTypeVector(Native.ICaptureParameterWhiteBalanceProxy_listSupportedWhiteBalanceTypes(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool isSupported(WhiteBalanceTypeProxy whiteBalanceType) {
    // Sends the enum as its int value; the result says whether the device accepts that type.
    bool ret = Native.ICaptureParameterWhiteBalanceProxy_isSupported(swigCPtr, (int)whiteBalanceType);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual WhiteBalanceTypeProxy getWhiteBalanceType() {
    WhiteBalanceTypeProxy ret = (WhiteBalanceTypeProxy)Native.ICaptureParameterWhiteBalanceProxy_getWhiteBalanceType(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setWhiteBalanceType(WhiteBalanceTypeProxy whiteBalanceType) {
    // An unsupported type is reported only through the pending native error, which is thrown here.
    Native.ICaptureParameterWhiteBalanceProxy_setWhiteBalanceType(swigCPtr, (int)whiteBalanceType);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
