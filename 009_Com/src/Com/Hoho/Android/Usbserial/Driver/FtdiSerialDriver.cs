/*
 * Gives .NET code access to a Java USB serial driver for an Android UsbDevice through JNI. The
 * constructor creates the Java object, and the Device, Ports and SupportedDevices getters call the
 * matching Java methods and wrap the references they return. The static n_ callbacks go the other
 * way: Java calls them to reach the managed getters. Their delegates are built lazily and cached
 * by the handler methods named in the Register attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Hardware.Usb;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Hoho.Android.Usbserial.Driver
{
    [Register("com/hoho/android/usbserial/driver/FtdiSerialDriver", DoNotGenerateAcw = true)]
    public class FtdiSerialDriver : Java.Lang.Object, IUsbSerialDriver
    {
        private const string ConstructorSignature = "(Landroid/hardware/usb/UsbDevice;)V";

        /// <summary>
        /// Holds the JNI class and method lookups for the Java class; every Java call below goes
        /// through it.
        /// </summary>
        private static readonly JniPeerMembers _members =
            new XAPeerMembers("com/hoho/android/usbserial/driver/FtdiSerialDriver", typeof(FtdiSerialDriver));

        private static Delegate cb_getDevice;
        private static Delegate cb_getPorts;

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Runtime entry point for wrapping a Java object that already exists, instead of creating
        /// a new one.
        /// </summary>
        protected FtdiSerialDriver(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Landroid/hardware/usb/UsbDevice;)V", "")]
        public unsafe FtdiSerialDriver(UsbDevice device)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java object exists, so returning here avoids
            // creating a second one.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null device is passed to Java as a null reference.
                args[0] = new JniArgumentValue(device == null ? IntPtr.Zero : device.Handle);

                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                // The handle must be attached before FinishCreateInstance, which runs the Java
                // constructor on this allocated object.
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
            }
            finally
            {
                // Keeps the device wrapper alive until the Java constructor has finished using its
                // handle.
                GC.KeepAlive(device);
            }
        }

        /// <summary>
        /// Creates the getDevice callback delegate on first request and returns the cached one
        /// afterwards.
        /// </summary>
        private static Delegate GetGetDeviceHandler()
        {
            if (cb_getDevice == null)
                cb_getDevice = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetDevice));
            return cb_getDevice;
        }

        private static IntPtr n_GetDevice(IntPtr jnienv, IntPtr nativeThis)
        {
            // Finds the managed peer without taking ownership of the caller's reference, then
            // returns the device as a new local reference for Java.
            var driver = GetObject<FtdiSerialDriver>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(driver.Device);
        }

        public virtual unsafe UsbDevice Device
        {
            [Register("getDevice", "()Landroid/hardware/usb/UsbDevice;", "GetGetDeviceHandler")]
            get
            {
                // A virtual call, so a Java override of getDevice is the one that runs; the
                // returned local reference passes to the managed wrapper.
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getDevice.()Landroid/hardware/usb/UsbDevice;", this, null);
                return GetObject<UsbDevice>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetPortsHandler()
        {
            if (cb_getPorts == null)
                cb_getPorts = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPorts));
            return cb_getPorts;
        }

        private static IntPtr n_GetPorts(IntPtr jnienv, IntPtr nativeThis)
        {
            var driver = GetObject<FtdiSerialDriver>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
            // Converts the managed port list into a Java list and returns a local reference to it.
            return JavaList<IUsbSerialPort>.ToLocalJniHandle(driver.Ports);
        }

        public virtual unsafe IList<IUsbSerialPort> Ports
        {
            [Register("getPorts", "()Ljava/util/List;", "GetGetPortsHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getPorts.()Ljava/util/List;", this, null);
                // Wraps the returned Java list, which takes ownership of its local reference.
                return JavaList<IUsbSerialPort>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public static unsafe IDictionary<Integer, int[]> SupportedDevices
        {
            [Register("getSupportedDevices", "()Ljava/util/Map;", "")]
            get
            {
                // Calls a static Java method, so no instance is involved.
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("getSupportedDevices.()Ljava/util/Map;", null);
                return JavaDictionary<Integer, int[]>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
