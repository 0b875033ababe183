using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;

/// <summary>
/// Used to interop an array of custom objects.
/// </summary>
public class CaptureParameterTypeVector : IEnumerable<CaptureParameterTypeProxy> {
  /// <summary>
  /// Holds the native vector pointer; after dispose it is zero, and later native calls receive that
  /// zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, Dispose only drops the pointer and leaves the native vector for its real owner to
  /// free.
  /// </summary>
  protected bool swigCMemOwn;

  internal CaptureParameterTypeVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null vector maps to a zero handle, so native calls get a null pointer instead of a managed
  /// exception at this point.
  /// </summary>
  internal static HandleRef GetCaptureHandle(CaptureParameterTypeVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, since Dispose suppresses finalization.
  /// </summary>
  ~CaptureParameterTypeVector() {
    Dispose();
  }

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.Generic.IEnumerator<CaptureParameterTypeProxy> System.Collections.Generic.IEnumerable<CaptureParameterTypeProxy>.GetEnumerator() {
		  return new CaptureParameterTypeVectorEnumerator(this);
	}

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		  return new CaptureParameterTypeVectorEnumerator(this);
	}

  public virtual void Dispose() {
    // The lock keeps a caller's Dispose and the finalizer from both deleting; ownership is cleared
    // before the delete so the free happens at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.delete_CaptureParameterTypeVector(swigCPtr);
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
  public sealed class CaptureParameterTypeVectorEnumerator : System.Collections.Generic.IEnumerator<CaptureParameterTypeProxy>, System.Collections.IEnumerator {
	  private CaptureParameterTypeVector collectionRef;
	  private int currentIndex;
	  private object currentObject;

	  /// <summary>
	  /// Constructor
	  /// </summary>
	  public CaptureParameterTypeVectorEnumerator(CaptureParameterTypeVector collection) {
		  collectionRef = collection;
		  currentIndex = -1;
		  currentObject = null;
	  }

	  /// <summary>
		/// Type-safe IEnumerator implementation
		/// </summary>
	  public CaptureParameterTypeProxy Current {
		  get {
			  if (currentIndex == -1)
				  throw new System.InvalidOperationException("Enumeration not started.");
			  // Count is re-read from native code, so if the vector shrank mid-enumeration Current
			  // throws rather than hand back a stale element.
			  if (currentIndex > collectionRef.Count - 1)
				  throw new System.InvalidOperationException("Enumeration finished.");

			  return (CaptureParameterTypeProxy)currentObject;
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
		  // Count is read once per step; with 2 items, indices 0 and 1 succeed and the third call
		  // returns false without advancing.
		  bool moveOkay = (currentIndex+1 < size) && (size != 0);

		  if (moveOkay) {
			  currentIndex++;
			  // The element is captured when moving, so Current keeps returning this value even if
			  // the native element changes later.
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
      // Resets the cursor only; the underlying vector stays alive and undisposed.
      currentIndex = -1;
      currentObject = null;
    }
  }


  public CaptureParameterTypeProxy this[int index]  {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // Casting the unsigned native size to int gives a negative Count for sizes above
      // int.MaxValue.
      return (int)size();
    }
  }

  public CaptureParameterTypeVector(): this(global::CaptureParameters.Native.new_CaptureParameterTypeVector__SWIG_0(), true) {
    // Native failures are left as a pending error, so every wrapper call checks and rethrows
    // straight after the native call.
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
  }

  public uint size() {
    uint ret = global::CaptureParameters.Native.CaptureParameterTypeVector_size(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public CaptureParameterTypeProxy getitem(int index) {
    // The index goes to native code unchecked; an out-of-range index surfaces only as a pending
    // native error.
    CaptureParameterTypeProxy ret = (CaptureParameterTypeProxy)global::CaptureParameters.Native.CaptureParameterTypeVector_getitem(swigCPtr, index);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public CaptureParameterTypeVectorEnumerator GetEnumerator() {
		return new CaptureParameterTypeVectorEnumerator(this);
  }
}
}
