/*
 * Wraps the native vision interface, which lists cameras, checks for a camera and fetches it by
 * its information value, and creates frame decoders. Each method passes swigCPtr to a Native call,
 * wraps the returned pointer, and then throws any pending native error. Ownership of the results
 * differs by call: the camera list and the decoders are owned by the wrapper returned to the
 * caller, while cameras and the object from getSsiVision are not. Disposal and equality follow the
 * same address-based pattern as the other proxies, with the upcast pointer held by
 * ISsiInterfaceProxy.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using Native = global::CaptureParameters.Native;

    public class ISsiVisionProxy : Brimeto.Ssi.DriverProxy.Common.Wrapper.ISsiInterfaceProxy {
        private HandleRef swigCPtr;

        /// <summary>
        /// Unlike the parameter proxies, this constructor is public, so any caller holding a raw
        /// pointer can choose the ownership.
        /// </summary>
        public ISsiVisionProxy(global::System.IntPtr cPtr, bool cMemoryOwn) : base(Native.ISsiVisionProxy_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        public static HandleRef getCPtr(ISsiVisionProxy obj) {
            return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~ISsiVisionProxy() {
            Dispose();
        }
        
        public override void Dispose() {
            lock(this) {
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    // Ownership is cleared before the delete, so the flag is already false when
                    // base.Dispose runs.
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        Native.delete_ISsiVisionProxy(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }
        
        public virtual CameraInformationVector listAvailableCameras() {
            // Wrapped with ownership, so disposing or finalizing the returned vector releases the
            // native list.
            CameraInformationVector ret = new CameraInformationVector(Native.ISsiVisionProxy_listAvailableCameras(swigCPtr), true);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }

        public virtual bool hasCamera(CameraInformationProxy cameraInformation) {
            // The enum is passed to the native side as its int value.
            bool ret = Native.ISsiVisionProxy_hasCamera(swigCPtr, (int)cameraInformation);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }

        public virtual ICameraProxy getCamera(CameraInformationProxy cameraId) {
            global::System.IntPtr cPtr = Native.ISsiVisionProxy_getCamera(swigCPtr, (int)cameraId);
            // Passing false keeps the camera owned on the native side; a zero pointer is returned
            // as null.
            ICameraProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new ICameraProxy(cPtr, false);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }

        public virtual IFrameDecoderProxy CreateFrameDecoder(FrameDecoderTypeProxy type) {
            global::System.IntPtr cPtr = Native.ISsiVisionProxy_CreateFrameDecoder(swigCPtr, (int)type);
            // Unlike getCamera, this passes true, so the caller's wrapper owns the new decoder; a
            // zero pointer yields null.
            IFrameDecoderProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IFrameDecoderProxy(cPtr, true);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }

        /// <summary>
        /// Converts a general interface wrapper to a vision wrapper through the native side. It
        /// returns null when the native call gives a zero pointer, and the result does not own the
        /// native object.
        /// </summary>
        public static ISsiVisionProxy getSsiVision(Brimeto.Ssi.DriverProxy.Common.Wrapper.ISsiInterfaceProxy iObj) {
            global::System.IntPtr cPtr = Native.getSsiVision(Brimeto.Ssi.DriverProxy.Common.Wrapper.ISsiInterfaceProxy.getCPtr(iObj));
            ISsiVisionProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new ISsiVisionProxy(cPtr, false);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return ret;
        }
        
        public override bool Equals(object obj) {
             ISsiVisionProxy o = obj as ISsiVisionProxy;
            if ((o == null) || (o.swigCPtr.Handle.ToInt64() != this.swigCPtr.Handle.ToInt64()))
                return false;
            return true;
        }
        
        public override int GetHashCode() {
             // Only the low 32 bits of the address are kept, so distinct pointers may collide;
             // equal wrappers still hash alike.
             return (int)this.swigCPtr.Handle.ToInt64();
        }
    }
}
