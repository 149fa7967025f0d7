/*
 * Reads the accelerometer through PlatformAPIWrapper.dll. Constructing a GravitySensor opens the
 * sensor, each Data read samples all three axes in one native call, and disposing or finalizing
 * closes it. A lazily created shared instance sits in a static field guarded by SyncRoot, and
 * disposing that instance clears the field. GravityData carries one sample as three int fields.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    /// <summary>
    /// 重力传感器
    /// </summary>
    public class GravitySensor : IDisposable
    {
        // Singleton
        static GravitySensor instance = null;
        static readonly object SyncRoot = new object();

        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool AccAPIOpen();

        [DllImport("PlatformAPIWrapper.dll")]
        static extern void AccAPIClose();

        [DllImport("PlatformAPIWrapper.dll")]
        static extern bool AccAPIGetXYZ(out sbyte x_axis, out sbyte y_axis, out sbyte z_axis);

        public static GravitySensor Instance
        {
            get
            {
                // Double-checked lock: the outer test skips locking once the instance exists. The
                // inner test stops two threads that both saw null from each opening a sensor.
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (instance == null)
                            instance = new GravitySensor();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// The constructor is public, so instances other than the shared one can be created. The
        /// open result is not checked.
        /// </summary>
        public GravitySensor()
        {
            AccAPIOpen();
        }

        public GravityData Data
        {
            get
            {
                sbyte x_axis;
                sbyte y_axis;
                sbyte z_axis;
                // Each axis arrives as an sbyte, so its value lies between -128 and 127 before it
                // is widened to int.
                AccAPIGetXYZ(out x_axis, out y_axis, out z_axis);
                
                GravityData data = new GravityData();
                data.X = x_axis;
                data.Y = y_axis;
                data.Z = z_axis;
                return data;
            }
        }

        public int X
        {
            // X, Y and Z each take a fresh sample, so reading all three gives values from three
            // different samples. Read Data once to get a matching set.
            get { return Data.X; }
        }

        public int Y
        {
            get { return Data.Y; }
        }

        public int Z
        {
            get { return Data.Z; }
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running Dispose(false) again on an object that is already
            // closed.
            GC.SuppressFinalize(this);
        }

        ~GravitySensor()
        {
            Dispose(false);
        }

        /// <summary>
        /// The explicit path and the finalizer path do the same work, because the disposing flag is
        /// not read.
        /// </summary>
        private void Dispose(bool disposing)
        {
            AccAPIClose();
            // A disposed shared instance is let go, so the next Instance read opens the sensor again.
            lock (SyncRoot)
            {
                if (instance == this)
                    instance = null;
            }
        }
    }

    /// <summary>
    /// 重力传感器数据
    /// </summary>
    /// <remarks>
    /// 详细情况请参考API文档第8章
    /// </remarks>
    public class GravityData
    {
        public int X;
        public int Y;
        public int Z;
    }
}
