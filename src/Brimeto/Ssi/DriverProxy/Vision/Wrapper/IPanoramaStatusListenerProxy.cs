/*
 * Status-change counterpart of the panorama state listener wrapper, with the same lifecycle.
 * Constructing a default instance creates an owned native object and connects one shared static
 * delegate to it. Native callbacks carry their object address, which the static dispatcher
 * resolves through a shared map to the managed listener, but only when its runtime type overrides
 * onPanoramaStatusChange. Dispose unregisters and frees the handle, then deletes the native
 * object, and the finalizer takes the same route.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
  using System;
  using System.Runtime.InteropServices;
  
    public class IPanoramaStatusListenerProxy : global::System.IDisposable {
      private HandleRef swigCPtr;
      protected bool swigCMemOwn;
      private GCHandle directorHandle;
      /// <summary>
      /// One static delegate for all instances, kept reachable for as long as native code may call
      /// it.
      /// </summary>
      private static SwigDelegateIPanoramaStatusListenerProxy_0 swigDelegate0 = new SwigDelegateIPanoramaStatusListenerProxy_0(SwigDirectorOnPanoramaStatusChange);
      /// <summary>
      /// Signature used to detect an override of onPanoramaStatusChange.
      /// </summary>
      private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] { typeof(PanoramaStatusUpdateEventProxy) };
      /// <summary>
      /// Shared across instances and locked on itself; maps native address to the managed
      /// listener's handle.
      /// </summary>
      private static global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle> directorTargets = new global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle>();

      public delegate void SwigDelegateIPanoramaStatusListenerProxy_0(global::System.IntPtr cPtr, global::System.IntPtr panoramaStatusUpdate);

      /// <summary>
      /// With cMemoryOwn false, this proxy never deletes the native object on Dispose.
      /// </summary>
      public IPanoramaStatusListenerProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
        this.swigCMemOwn = cMemoryOwn;
        this.swigCPtr = new HandleRef(this, cPtr);
      }

      public static HandleRef getCPtr(IPanoramaStatusListenerProxy obj) {
        // Null becomes a zero handle for passing to native calls.
        return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
      }

      ~IPanoramaStatusListenerProxy() {  
        Dispose();
      }

      /// <summary>
      /// Repeated calls see a zero handle and skip the native delete.
      /// </summary>
      public virtual void Dispose() {
        lock(this) {
          if(this.swigCPtr.Handle != global::System.IntPtr.Zero) {
            if (swigCMemOwn) {
              swigCMemOwn = false;
              // This must run before swigCPtr is zeroed below, because the map entry is removed by
              // the current native address; and before the delete, which frees that address.
              SwigDirectorDisconnect();
              global::CaptureParameters.Native.delete_IPanoramaStatusListenerProxy(this.swigCPtr);
            }
            this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
          }
          global::System.GC.SuppressFinalize(this);
        }
      }

      public override bool Equals(object obj) {
        bool isProxy = obj as IPanoramaStatusListenerProxy  != null;
        if (isProxy) {
          // Two proxies match when they wrap the same native address, regardless of managed
          // identity.
          return ((IPanoramaStatusListenerProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
        }
        else {
          return false;
        }
      }

      public override int GetHashCode() {
        // Hash is the address truncated to its low 32 bits, consistent with address-based Equals.
        return (int)this.swigCPtr.Handle.ToInt64();
      }

      public IPanoramaStatusListenerProxy() : this(global::CaptureParameters.Native.new_IPanoramaStatusListenerProxy(), true) {
        // Checks the native error state before connecting; if set, the exception is thrown and the
        // map and delegate are left untouched.
        if (!global::CaptureParameters.Native.NativeErrorState.Pending) SwigDirectorConnect(); else throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      public virtual void onPanoramaStatusChange(PanoramaStatusUpdateEventProxy panoramaStatusUpdate) {
        // Base behaviour forwards to native; overriding this in a subclass is what makes the
        // instance receive native status events.
        global::CaptureParameters.Native.IPanoramaStatusListenerProxy_onPanoramaStatusChange(swigCPtr, PanoramaStatusUpdateEventProxy.getCPtr(panoramaStatusUpdate));
        if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      private void SwigDirectorConnect() {
        // Allocated unconditionally, so Disconnect frees it whether or not a map entry was made.
        this.directorHandle = GCHandle.Alloc(this);
        bool isOverridden = SwigMethodIsOverriden("onPanoramaStatusChange", swigMethodTypes0);
        if (isOverridden) {
          lock (directorTargets) {
            // Throws on a duplicate native address.
            directorTargets.Add(this.swigCPtr.Handle, this.directorHandle);
          }
        }
        // Connected even without an override; such callbacks find no map entry and are ignored.
        global::CaptureParameters.Native.IPanoramaStatusListenerProxy_director_connect(swigCPtr, swigDelegate0);
      }

      private void SwigDirectorDisconnect() {
		lock (directorTargets) {
			// Harmless when no entry exists for this address.
			directorTargets.Remove(this.swigCPtr.Handle);
		}
        if (this.directorHandle.IsAllocated) {
          this.directorHandle.Free();
        }
      }

      private bool SwigMethodIsOverriden(string methodName, Type[] methodTypes) {
        global::System.Reflection.MethodInfo methodInfo = null;
		// Reflects over the runtime type so that subclass declarations are seen; the first exact
		// name-and-parameter match is taken.
		global::System.Reflection.MethodInfo[] methods = GetType().GetMethods(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance);
        foreach (global::System.Reflection.MethodInfo method in methods) {
          if (method.Name != methodName) {
            continue;
          } else {
            global::System.Reflection.ParameterInfo[] parameters = method.GetParameters();
            if (parameters != null && parameters.Length == methodTypes.Length ) {
              bool methodDoesntMatchSignature = false;
              for (int j = 0; j < parameters.Length; j++) {
                if (parameters[j].ParameterType != methodTypes[j]) {
                  methodDoesntMatchSignature = true;
                  break;
                }
              }
              if (!methodDoesntMatchSignature) {
                methodInfo = method;
                break;
              }
            }
          }
        }

        // True only when that match is declared in a subclass; the base class's own declaration
        // yields false.
        return methodInfo == null ? false : methodInfo.DeclaringType.IsSubclassOf(typeof(IPanoramaStatusListenerProxy));
      }

      private static void SwigDirectorOnPanoramaStatusChange(global::System.IntPtr cPtr, global::System.IntPtr panoramaStatusUpdate) {
        IPanoramaStatusListenerProxy listener;
		lock (directorTargets) {
			GCHandle target;
			if (!directorTargets.TryGetValue(cPtr, out target)) {
				return;
			}
			// Looked up under the lock, but the callback itself runs after the lock is released.
			listener = (IPanoramaStatusListenerProxy)target.Target;
        }
		// A listener that does not override the callback has no entry, so the call is dropped.
		listener.onPanoramaStatusChange(new PanoramaStatusUpdateEventProxy(panoramaStatusUpdate, false));
      }
    }
}
