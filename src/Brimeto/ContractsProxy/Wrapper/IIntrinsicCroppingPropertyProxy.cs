/*
 * Wraps a native object describing the sensor region a capture covers and reads its X and Y
 * offsets, width and height as integers through native calls. Each getter reads the value first,
 * then throws the pending native error if one was set, so a failed read never returns its value.
 * The ownership flag passed to the constructor decides whether Dispose deletes the native object.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.ContractsProxy.Wrapper {
/// <summary>
/// Part of the sensor that a capture covers, in pixels.
/// </summary>
public class IIntrinsicCroppingPropertyProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public IIntrinsicCroppingPropertyProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // The HandleRef names this wrapper as its owner, which keeps the wrapper alive while a native
    // call that receives the handle is running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IIntrinsicCroppingPropertyProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IIntrinsicCroppingPropertyProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_IIntrinsicCroppingPropertyProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is IIntrinsicCroppingPropertyProxy)) {
      return false;
    }
    // Equality compares native addresses, so two wrappers over one object are equal even if only
    // one of them owns it.
    return ((IIntrinsicCroppingPropertyProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getOffsetX() {
    int ret = Native.IIntrinsicCroppingPropertyProxy_getOffsetX(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getOffsetY() {
    int ret = Native.IIntrinsicCroppingPropertyProxy_getOffsetY(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getWidth() {
    int ret = Native.IIntrinsicCroppingPropertyProxy_getWidth(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getHeight() {
    int ret = Native.IIntrinsicCroppingPropertyProxy_getHeight(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
