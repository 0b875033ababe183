using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

/// <summary>
/// Enumerable view over a native vector of ImagingPropertyTypeProxy values; every access goes to native code.
/// </summary>
public class ImagingPropertyTypeVector : IEnumerable<ImagingPropertyTypeProxy>, IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ImagingPropertyTypeVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ImagingPropertyTypeVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ImagingPropertyTypeVector() {
    Dispose();
  }

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.Generic.IEnumerator<ImagingPropertyTypeProxy> System.Collections.Generic.IEnumerable<ImagingPropertyTypeProxy>.GetEnumerator() {
		  return new ImagingPropertyTypeVectorEnumerator(this);
	}

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		  return new ImagingPropertyTypeVectorEnumerator(this);
	}

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.delete_ImagingPropertyTypeVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    ImagingPropertyTypeVector other = obj as ImagingPropertyTypeVector;
    return other != null && other.swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  /// <summary>  Type-safe enumerator
  /// Count is read from native code at each step, so a vector that shrinks under the enumerator
  /// ends it; a change of an element is not detected.
  /// </summary>
  public sealed class ImagingPropertyTypeVectorEnumerator : System.Collections.Generic.IEnumerator<ImagingPropertyTypeProxy>, System.Collections.IEnumerator {
	  private ImagingPropertyTypeVector collectionRef;
	  private int currentIndex;
	  private object currentObject;

	  /// <summary>
	  /// Constructor
	  /// </summary>
	  public ImagingPropertyTypeVectorEnumerator(ImagingPropertyTypeVector collection) {
		  collectionRef = collection;
		  currentIndex = -1;
		  currentObject = null;
	  }

	  /// <summary>
		/// Type-safe IEnumerator implementation
		/// </summary>
	  public ImagingPropertyTypeProxy Current {
		  get {
			  if (currentIndex == -1)
				  throw new System.InvalidOperationException("Enumeration not started.");
			  if (currentIndex > collectionRef.Count - 1)
				  throw new System.InvalidOperationException("Enumeration finished.");

			  return (ImagingPropertyTypeProxy)currentObject;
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
		  bool moveOkay = (currentIndex+1 < size) && (size != 0);

		  if (moveOkay) {
			  currentIndex++;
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
      currentIndex = -1;
      currentObject = null;
    }
  }


  public ImagingPropertyTypeProxy this[int index]  {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      return (int)size();
    }
  }

  public uint size() {
    uint ret = global::CaptureParameters.Native.ImagingPropertyTypeVector_size(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// The index is checked natively; a bad index surfaces as a thrown error.
  /// </summary>
  public ImagingPropertyTypeProxy getitem(int index) {
    ImagingPropertyTypeProxy ret = (ImagingPropertyTypeProxy)global::CaptureParameters.Native.ImagingPropertyTypeVector_getitem(swigCPtr, index);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public ImagingPropertyTypeVectorEnumerator GetEnumerator() {
		return new ImagingPropertyTypeVectorEnumerator(this);
  }
}

}
