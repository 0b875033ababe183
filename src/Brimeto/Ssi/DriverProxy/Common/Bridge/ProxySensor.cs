/*
 * Wraps one native sensor, created in the constructor, and exposes its connection state, its
 * connect call and its interfaces. Every native call is followed by a check of the shared native
 * error state. Any pending error is retrieved and thrown, so a failure surfaces at the call that
 * caused it.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// The driver's sensor: connects it and hands out its interfaces.
    /// </summary>
    public class ProxySensor
    {
        private readonly HandleRef mSensor;

        public ProxySensor()
        {
            mSensor = new HandleRef(this, Native.SsiSensor_new());
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
        }

        public ConnectionState ConnectionState
        {
            get
            {
                // The native int is cast straight to ConnectionState, so that enum's values must
                // match the native numbering.
                ConnectionState state = (ConnectionState)Native.SsiSensor_getConnectionState(mSensor);
                if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
                return state;
            }
        }

        public bool Connect()
        {
            bool connected = Native.SsiSensor_connect(mSensor);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            return connected;
        }

        /// <summary>
        /// The interface lives as long as the sensor; null when the sensor has no such interface.
        /// </summary>
        public ISsiInterfaceProxy GetInterfaceProxy(InterfaceType interfaceType)
        {
            IntPtr cPtr = Native.SsiSensor_getInterface(mSensor, interfaceType.Name);
            if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
            // Passing false makes the returned proxy non-owning, so disposing it never deletes the
            // interface the sensor holds.
            return (cPtr == IntPtr.Zero) ? null : new ISsiInterfaceProxy(cPtr, false);
        }

        public void ErrorLog(string source, Exception exception, string message)
        {
            // The message comes before the exception text. For example, source "Init" and message
            // "failed" give "Init: failed: " followed by the exception.
            Trace.TraceError("{0}: {1}: {2}", source, message, exception);
        }
    }
}
