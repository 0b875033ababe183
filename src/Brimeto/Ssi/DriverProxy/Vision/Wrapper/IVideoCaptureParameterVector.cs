/*
 * Exposes a native sequence of video capture parameters as a .NET collection that can only be
 * read. size and getitem each make one native call on swigCPtr, followed by a check of
 * Native.NativeErrorState that turns a pending error into an exception. Count and the indexer are
 * built on these two calls. Returned elements do not own their native objects, which stay with the
 * vector. The nested enumerator reads Count on every step and fetches each element by index. The
 * parameterless constructor allocates an owned native vector; the internal constructor wraps an
 * existing pointer with the ownership passed in.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Collections;
    using Native = global::CaptureParameters.Native;

    public class IVideoCaptureParameterVector : global::System.Collections.IEnumerable, global::System.Collections.Generic.IEnumerable<IVideoCaptureParameterProxy> {
        private HandleRef swigCPtr;
        /// <summary>
        /// While true, Dispose deletes the native vector; the flag is reset first, so the delete
        /// happens at most once.
        /// </summary>
        protected bool swigCMemOwn;

        internal IVideoCaptureParameterVector(global::System.IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef GetCPtr(IVideoCaptureParameterVector obj) {
            return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~IVideoCaptureParameterVector() {
            Dispose();
        }
        
        public virtual void Dispose() {
            lock(this) {
                // After the first Dispose the handle is zero, and later calls only suppress
                // finalization.
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        Native.delete_IVideoCaptureParameterVector(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        public IVideoCaptureParameterProxy this[int index]  {
            get {
                return getitem(index);
            }
        }

        public int Count {
            get {
                // The uint from size is cast to int, so a size above int.MaxValue would come out
                // negative.
                return (int)size();
            }
        }

        global::System.Collections.Generic.IEnumerator<IVideoCaptureParameterProxy> global::System.Collections.Generic.IEnumerable<IVideoCaptureParameterProxy>.GetEnumerator() {
            return new IVideoCaptureParameterVectorEnumerator(this);
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            return new IVideoCaptureParameterVectorEnumerator(this);
        }
        
        /// <summary>
        /// This typed overload lets foreach use the concrete enumerator without going through the
        /// interface.
        /// </summary>
        public IVideoCaptureParameterVectorEnumerator GetEnumerator() {
            return new IVideoCaptureParameterVectorEnumerator(this);
        }
        
          // Type-safe enumerator
          /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
          /// whenever the collection is modified. This has been done for changes in the size of the
          /// collection but not when one of the elements of the collection is modified as it is a bit
          /// tricky to detect unmanaged code that modifies the collection under our feet.
       public sealed class IVideoCaptureParameterVectorEnumerator : global::System.Collections.Generic.IEnumerator<IVideoCaptureParameterProxy>
        , global::System.Collections.IEnumerator
        {
            private IVideoCaptureParameterVector collectionRef;
            /// <summary>
            /// Holds -1 before enumeration starts and after Reset or Dispose; otherwise it is the
            /// index of the element in currentObject.
            /// </summary>
            private int currentIndex;
            private object currentObject;
            
            public IVideoCaptureParameterVectorEnumerator(IVideoCaptureParameterVector collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
            }
            
            // Type-safe iterator Current
            public IVideoCaptureParameterProxy Current {
                get {
                    if (currentIndex == -1)
                        throw new global::System.InvalidOperationException("Enumeration not started.");
                    // MoveNext never advances past the last valid index, so this check triggers
                    // only when the vector has since shrunk, for example index 4 with Count now 3.
                    // After MoveNext returns false, Current still returns the last element.
                    if (currentIndex > collectionRef.Count - 1)
                        throw new global::System.InvalidOperationException("Enumeration finished.");
                    return (IVideoCaptureParameterProxy)currentObject;
                }
            }
            
            // Type-unsafe IEnumerator.Current
            object global::System.Collections.IEnumerator.Current {
                get {
                    return Current;
                }
            }
            
            public bool MoveNext() {
                // Reading Count on every step costs one native size call per element and lets size
                // changes move the stopping point.
                int size = collectionRef.Count;
                // With two elements, currentIndex goes -1, 0, 1; the third call tests 2 < 2 and
                // returns false, leaving the index at 1.
                bool moveOkay = (currentIndex+1 < size);
                if (moveOkay) {
                    currentIndex++;
                    // The element is cached so that Current makes no native call.
                    currentObject = collectionRef[currentIndex];
                } 
                return moveOkay;
            }
            
            public void Reset() {
                currentIndex = -1;
                currentObject = null;
            }
            
            /// <summary>
            /// Only the position is reset; the enumerator owns nothing native.
            /// </summary>
            public void Dispose() {
                currentIndex = -1;
                currentObject = null;
            }
        }
        
        public uint size() {
            uint ret = Native.IVideoCaptureParameterVector_size(swigCPtr);
            // The native call reports failure through Native.NativeErrorState, so the check runs
            // before ret is returned.
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }

        /// <summary>
        /// Creates a native vector that this wrapper owns, so its Dispose or finalizer deletes it.
        /// </summary>
        public IVideoCaptureParameterVector() : this(Native.new_IVideoCaptureParameterVector(), true) {
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
        }

        public IVideoCaptureParameterProxy getitem(int index) {
            IntPtr cPtr = Native.IVideoCaptureParameterVector_getitem(swigCPtr, index);
            // false keeps the element owned by the native vector; a zero pointer maps to null. The
            // error check comes after the wrapper is built.
            IVideoCaptureParameterProxy ret = (cPtr == IntPtr.Zero) ? null : new IVideoCaptureParameterProxy(cPtr, false);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }
    }
}
