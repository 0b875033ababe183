using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

/// <summary>
/// Native vector of capture parameters handed to capture, video and panorama calls. The native
/// side only stores the parameter pointers, so the vector keeps their wrappers alive.
/// </summary>
public class ICaptureParameterVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Keeps every added parameter from being finalized (and its native object deleted) while the
  /// native vector still points at it.
  /// </summary>
  private readonly List<ICaptureParameterProxy> parameters = new List<ICaptureParameterProxy>();

  internal ICaptureParameterVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      parameters.Clear();
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ICaptureParameterVector)) {
      return false;
    }
    return ((ICaptureParameterVector)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public ICaptureParameterVector() : this(Native.new_ICaptureParameterVector(), true) {
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public void Add(ICaptureParameterProxy param) {
    Native.ICaptureParameterVector_Add(swigCPtr, ICaptureParameterProxy.GetCPtr(param));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    parameters.Add(param);
  }

}

}
