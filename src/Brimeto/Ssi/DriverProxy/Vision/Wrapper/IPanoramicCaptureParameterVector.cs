/*
 * Presents a native sequence of panoramic capture parameters as a .NET collection that can only be
 * read. Count and the indexer call size and getitem. Each of these queries the native vector
 * through swigCPtr and throws if Native.NativeErrorState reports a pending error. Elements come
 * back as proxies that do not own their native object, so the vector keeps ownership of its items.
 * The nested enumerator starts at index 0 and reads Count again on every step, fetching each
 * element through the indexer. The public constructor creates a new native vector that this
 * wrapper owns; the internal one wraps an existing pointer with whatever ownership the caller
 * passes.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Collections.Generic;
    using Native = global::CaptureParameters.Native;
    
    public class IPanoramicCaptureParameterVector : global::System.Collections.IEnumerable, global::System.Collections.Generic.IEnumerable<IPanoramicCaptureParameterProxy>
     {
        private HandleRef swigCPtr;
        /// <summary>
        /// True while this wrapper is responsible for deleting the native vector; Dispose clears
        /// it, so the delete runs at most once.
        /// </summary>
        protected bool swigCMemOwn;

        internal IPanoramicCaptureParameterVector(global::System.IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef GetCPtr(IPanoramicCaptureParameterVector obj) {
            return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~IPanoramicCaptureParameterVector() {
            Dispose();
        }
        
        public virtual void Dispose() {
            lock(this) {
                // Once the handle is zero, later Dispose calls only suppress finalization.
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        Native.delete_IPanoramicCaptureParameterVector(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public IPanoramicCaptureParameterProxy this[int index]  {
            get {
                return getitem(index);
            }
        }

        public int Count {
            get {
                // size returns a uint and it is cast to int here, so a size above int.MaxValue
                // would come out negative.
                return (int)size();
            }
        }

        global::System.Collections.Generic.IEnumerator<IPanoramicCaptureParameterProxy> global::System.Collections.Generic.IEnumerable<IPanoramicCaptureParameterProxy>.GetEnumerator() {
            return new IPanoramicCaptureParameterVectorEnumerator(this);
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            return new IPanoramicCaptureParameterVectorEnumerator(this);
        }
        
        /// <summary>
        /// The public, strongly typed overload lets foreach bind to the concrete enumerator type
        /// instead of the interface.
        /// </summary>
        public IPanoramicCaptureParameterVectorEnumerator GetEnumerator() {
            return new IPanoramicCaptureParameterVectorEnumerator(this);
        }
        
          // Type-safe enumerator
          /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
          /// whenever the collection is modified. This has been done for changes in the size of the
          /// collection but not when one of the elements of the collection is modified as it is a bit
          /// tricky to detect unmanaged code that modifies the collection under our feet.
        public sealed class IPanoramicCaptureParameterVectorEnumerator : global::System.Collections.Generic.IEnumerator<IPanoramicCaptureParameterProxy> 
        , global::System.Collections.IEnumerator
        {
            private IPanoramicCaptureParameterVector collectionRef;
            /// <summary>
            /// Holds -1 before the first MoveNext and after Reset or Dispose; otherwise it is the
            /// index of the element cached in currentObject.
            /// </summary>
            private int currentIndex;
            private object currentObject;
            
            public IPanoramicCaptureParameterVectorEnumerator(IPanoramicCaptureParameterVector collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
            }
            
            // Type-safe iterator Current
            public IPanoramicCaptureParameterProxy Current {
                get {
                    if (currentIndex == -1)
                        throw new global::System.InvalidOperationException("Enumeration not started.");
                    // currentIndex never goes past the last index that existed when MoveNext ran.
                    // This check therefore fires only if the vector has shrunk since then, for
                    // example index 2 with Count now 2. After MoveNext returns false, the last
                    // element can still be read here.
                    if (currentIndex > collectionRef.Count - 1)
                        throw new global::System.InvalidOperationException("Enumeration finished.");
                    return (IPanoramicCaptureParameterProxy)currentObject;
                }
            }
            
            // Type-unsafe IEnumerator.Current
            object global::System.Collections.IEnumerator.Current {
                get {
                    return Current;
                }
            }
            
            public bool MoveNext() {
                // Count is read on every step, which costs one native size call per element, so
                // growth or shrinkage during enumeration changes where iteration stops.
                int size = collectionRef.Count;
                // For a three-element vector, currentIndex moves -1, 0, 1, 2; the fourth call
                // tests 3 < 3 and returns false without moving.
                bool moveOkay = (currentIndex+1 < size);
                if (moveOkay) {
                    currentIndex++;
                    // The element is fetched and cached here, so repeated reads of Current make no
                    // further native call.
                    currentObject = collectionRef[currentIndex];   
                } 
                return moveOkay;
            }
            
            public void Reset() {
                currentIndex = -1;
                currentObject = null;
            }

            public void Dispose() {
                // Dispose only resets the position; the enumerator holds no native resource of its
                // own.
                currentIndex = -1;
                currentObject = null;
            }
        }
        
        public uint size() {
            uint ret = Native.IPanoramicCaptureParameterVector_size(swigCPtr);
            // An error from the native call shows up in Native.NativeErrorState; it is checked
            // after the call and thrown, and ret is discarded in that case.
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }

        public IPanoramicCaptureParameterProxy getitem(int index) {
            IntPtr cPtr = Native.IPanoramicCaptureParameterVector_getitem(swigCPtr, index);
            // Passing false leaves the element owned by the native vector, and a zero pointer
            // becomes null. The error check runs only after the wrapper has been built.
            IPanoramicCaptureParameterProxy ret = (cPtr == IntPtr.Zero) ? null : new IPanoramicCaptureParameterProxy(cPtr, false);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }

        /// <summary>
        /// Allocates a new native vector and wraps it as owner, so Dispose or the finalizer of this
        /// wrapper deletes it.
        /// </summary>
        public IPanoramicCaptureParameterVector() : this(Native.new_IPanoramicCaptureParameterVector(), true) {
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
        }
    }
}
