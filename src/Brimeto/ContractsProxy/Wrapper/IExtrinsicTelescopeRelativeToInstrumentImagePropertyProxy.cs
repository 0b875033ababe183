/*
 * Wraps a native object holding the telescope's horizontal and vertical angles relative to the
 * instrument. It reads each angle through a native call that throws any error the call left
 * pending. Dispose frees the native object only when this wrapper owns it, and the finalizer calls
 * Dispose, so an owning wrapper that was never disposed frees the object when it is collected.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.ContractsProxy.Wrapper {
/// <summary>
/// Direction of the telescope relative to the instrument, in radians.
/// </summary>
public class IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed even when the handle was already zero, which stops the
      // finalizer from running Dispose again.
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy)) {
      return false;
    }
    return ((IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  /// <summary>
  /// In an unchecked context, casting the 64-bit address to int keeps only its low 32 bits; equal
  /// wrappers share an address and so share a hash.
  /// </summary>
  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual double getHorizontalAngle() {
    double ret = Native.IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy_getHorizontalAngle(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getVerticalAngle() {
    double ret = Native.IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy_getVerticalAngle(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
