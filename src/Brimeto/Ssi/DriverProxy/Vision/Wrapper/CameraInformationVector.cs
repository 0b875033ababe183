using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;

/// <summary>
/// Used to interop an array of custom objects.
/// </summary>
public class CameraInformationVector : IEnumerable<CameraInformationProxy> {
  /// <summary>
  /// Holds the native vector pointer; it is reset to zero on dispose, so every later native call
  /// passes a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, Dispose only drops the pointer and never deletes the native vector, since another
  /// owner frees it.
  /// </summary>
  protected bool swigCMemOwn;

  internal CameraInformationVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null vector maps to a zero handle, so native calls receive a null pointer rather than a
  /// managed exception here.
  /// </summary>
  internal static HandleRef GetCameraHandle(CameraInformationVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~CameraInformationVector() {
    Dispose();
  }

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.Generic.IEnumerator<CameraInformationProxy> System.Collections.Generic.IEnumerable<CameraInformationProxy>.GetEnumerator() {
		  return new CameraInformationVectorEnumerator(this);
	}

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		  return new CameraInformationVectorEnumerator(this);
	}

  public virtual void Dispose() {
    // The lock makes Dispose idempotent when the finalizer thread and a caller race; ownership is
    // cleared before the native delete so it is freed at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deletes the native vector only when this wrapper owns it.
          global::CaptureParameters.Native.delete_CameraInformationVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>  Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  /// </summary>
  public sealed class CameraInformationVectorEnumerator : System.Collections.Generic.IEnumerator<CameraInformationProxy>, System.Collections.IEnumerator {
	  private CameraInformationVector collectionRef;
	  private int currentIndex;
	  private object currentObject;

	  /// <summary>
	  /// Constructor
	  /// </summary>
	  public CameraInformationVectorEnumerator(CameraInformationVector collection) {
		  collectionRef = collection;
		  currentIndex = -1;
		  currentObject = null;
	  }

	  /// <summary>
		/// Type-safe IEnumerator implementation
		/// </summary>
	  public CameraInformationProxy Current {
		  get {
			  if (currentIndex == -1)
				  throw new System.InvalidOperationException("Enumeration not started.");
			  // Count is read from native code on every access, so a vector that shrank after
			  // MoveNext makes Current throw here instead of returning a stale item.
			  if (currentIndex > collectionRef.Count - 1)
				  throw new System.InvalidOperationException("Enumeration finished.");

			  return (CameraInformationProxy)currentObject;
		  }
	  }

	  /// <summary>
	  /// IEnumerator implementation
	  /// </summary>
	  object System.Collections.IEnumerator.Current {
		  get {
			  return Current;
		  }
	  }

	  /// <summary>
	  /// IEnumerator implementation
	  /// </summary>
	  public bool MoveNext() {
		  int size = collectionRef.Count;
		  // Count is fetched once per step; for a size of 3, indices 0, 1 and 2 succeed and the
		  // fourth call returns false without moving.
		  bool moveOkay = (currentIndex+1 < size) && (size != 0);

		  if (moveOkay) {
			  currentIndex++;
			  // The item is fetched at move time, so Current returns this copy even if the native
			  // element changes afterwards.
			  currentObject = collectionRef[currentIndex];

		  }

		  return moveOkay;
	  }

	  /// <summary>
	  /// IEnumerator implementation
	  /// </summary>
	  public void Reset() {
		  currentIndex = -1;
		  currentObject = null;
	  }

	  /// <summary>
	  /// Cleanup
	  /// </summary>
    public void Dispose()
    {
      // Only resets the cursor; the enumerator does not own the vector and never disposes it.
      currentIndex = -1;
      currentObject = null;
    }
  }


  public CameraInformationProxy this[int index]  {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The unsigned native size is cast to int; a size above int.MaxValue would come out
      // negative.
      return (int)size();
    }
  }

  public CameraInformationVector(): this(global::CaptureParameters.Native.new_CameraInformationVector__SWIG_0(), true) {
    // Native errors are recorded as pending rather than thrown, so each call must check and
    // rethrow right after returning.
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
  }

  public uint size() {
    uint ret = global::CaptureParameters.Native.CameraInformationVector_size(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public CameraInformationProxy getitem(int index) {
    // The index is passed to native code unchecked; any range error comes back through the pending
    // native error.
    CameraInformationProxy ret = (CameraInformationProxy)global::CaptureParameters.Native.CameraInformationVector_getitem(swigCPtr, index);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public CameraInformationVectorEnumerator GetEnumerator() {
		return new CameraInformationVectorEnumerator(this);
  }
}
}
