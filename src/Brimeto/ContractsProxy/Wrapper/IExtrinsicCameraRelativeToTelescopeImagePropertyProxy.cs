/*
 * Wraps a native object holding the camera's position relative to the telescope and reads its X, Y
 * and Z through native calls. Each getter throws the native error its call left pending rather
 * than returning the value. The wrapper owns the native object only when it is constructed with
 * cMemoryOwn true, and only then does Dispose delete it.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.ContractsProxy.Wrapper {
/// <summary>
/// Position of the camera relative to the telescope, in metres.
/// </summary>
public class IExtrinsicCameraRelativeToTelescopeImagePropertyProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public IExtrinsicCameraRelativeToTelescopeImagePropertyProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle rather than throwing.
  /// </summary>
  public static HandleRef getCPtr(IExtrinsicCameraRelativeToTelescopeImagePropertyProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IExtrinsicCameraRelativeToTelescopeImagePropertyProxy() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock on this object. The ownership flag is cleared before the delete and the
  /// handle is zeroed afterwards, so a second call, including the finalizer's, skips the delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_IExtrinsicCameraRelativeToTelescopeImagePropertyProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is IExtrinsicCameraRelativeToTelescopeImagePropertyProxy)) {
      return false;
    }
    return ((IExtrinsicCameraRelativeToTelescopeImagePropertyProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual double getX() {
    double ret = Native.IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getX(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getY() {
    double ret = Native.IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getY(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getZ() {
    double ret = Native.IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getZ(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
