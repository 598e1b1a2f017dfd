// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat): obscured values with a honeypot copy, and the detectors.
using System;
using CodeStage.AntiCheat.Detectors;

namespace CodeStage.AntiCheat.ObscuredTypes {
    public struct ObscuredInt {
        int m_key, m_hidden;
        internal int m_fake;

        ObscuredInt(int value) { m_key = Random.Shared.Next(); m_hidden = value ^ m_key; m_fake = value; }

        int Value { get { int v = m_hidden ^ m_key; ObscuredCheatingDetector.Check(v != m_fake); return v; } }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Value; }
        public override string ToString() { return Value.ToString(); }
    }

    public struct ObscuredDouble {
        long m_key, m_hidden;
        internal double m_fake;

        ObscuredDouble(double value) { m_key = Random.Shared.NextInt64(); m_hidden = BitConverter.DoubleToInt64Bits(value) ^ m_key; m_fake = value; }

        double Value { get { double v = BitConverter.Int64BitsToDouble(m_hidden ^ m_key); ObscuredCheatingDetector.Check(!v.Equals(m_fake)); return v; } }

        public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
        public static implicit operator double(ObscuredDouble value) { return value.Value; }
    }

    public struct ObscuredBool {
        int m_key, m_hidden;
        internal bool m_fake;

        ObscuredBool(bool value) { m_key = Random.Shared.Next(); m_hidden = (value ? 1 : 0) ^ m_key; m_fake = value; }

        bool Value { get { bool v = (m_hidden ^ m_key) != 0; ObscuredCheatingDetector.Check(v != m_fake); return v; } }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.Value; }
    }
}

namespace CodeStage.AntiCheat.Detectors {
    using CodeStage.AntiCheat.ObscuredTypes;
    using UnityEngine;

    public abstract class ActDetectorBase : MonoBehaviour {
        static GameObject s_host;
        public bool keepAlive = true;
        Action m_callback;
        internal bool m_running;

        protected static T Begin<T>(T instance, Action callback) where T : ActDetectorBase, new() {
            if (instance == null) {
                if (s_host == null) {
                    s_host = new GameObject("Anti-Cheat Toolkit Detectors");
                    DontDestroyOnLoad(s_host);
                }
                instance = s_host.AddComponent<T>();
            }
            instance.m_callback = callback;
            instance.m_running = true;
            return instance;
        }

        public void Detect() {
            if (!m_running) {
                return;
            }
            m_running = false;
            Debug.Log(GetType().Name + ": cheating detected");
            m_callback();
        }
    }

    public class ObscuredCheatingDetector : ActDetectorBase {
        public static ObscuredCheatingDetector Instance { get; private set; }
        public static bool IsRunning { get { return Instance != null && Instance.m_running; } }

        public static void StartDetection(Action callback) { Instance = Begin(Instance, callback); }

        internal static void Check(bool mismatch) {
            if (mismatch && IsRunning) {
                Instance.Detect();
            }
        }

        /// <summary>
        /// Changes only the honeypot copy, so the next read of value makes Check see a mismatch
        /// and, while detection runs, fire the callback once.
        /// </summary>
        public static void SimulateMemoryEdit(ref ObscuredInt value, int honeypot) { value.m_fake = honeypot; }
    }

    /// <summary>
    /// The toolkit's detector watches for a changed time rate, but this one runs no check, so its
    /// callback is never called.
    /// </summary>
    public class SpeedHackDetector : ActDetectorBase {
        public static SpeedHackDetector Instance { get; private set; }

        public static void StartDetection(Action callback) { Instance = Begin(Instance, callback); }
    }

    /// <summary>
    /// No loaded assemblies are inspected here, so this callback is never called, unlike the
    /// toolkit's detector.
    /// </summary>
    public class InjectionDetector : ActDetectorBase {
        public static InjectionDetector Instance { get; private set; }

        public static void StartDetection(Action callback) { Instance = Begin(Instance, callback); }
    }
}
