/*
 * Holds int, float or double values in memory only as their bytes XORed with a random 4-byte key
 * per instance, decoding them on every read. BaseEV keeps a shared random generator and one global
 * listener. EV<T> stores the encoded copy beside a plain copy and calls the listener whenever a
 * decoded read no longer matches the plain copy. Subclasses supply Transform, which applies the
 * key and is its own inverse.
 */
using System;
using UnityEngine;

namespace Pritaza
{
    public class BaseEV
	{
		public static void SetListener(EVListener l) {
			listener = l;
		}

		internal static void FireEVEvent() {
			if (listener != null) {
				listener.OnEVEvent();
			}
		}

		/// <summary>
		/// Seeded from a new GUID's hash so keys differ between runs; one generator is shared by
		/// every instance.
		/// </summary>
		internal static System.Random rng = new System.Random(Guid.NewGuid().GetHashCode());
		private static EVListener listener;
	}

	public class EV<T> : BaseEV
	{
		// Constructor(初期化)
		public EV()
		{
			key_ = new byte[4];
			rng.NextBytes(key_);
			// Stores default(T). Both constructors call Transform, so an EV<T> whose type has no
			// override throws here.
			SetValue(plain_);
		}

		public EV(T x)
		{
			key_ = new byte[4];
			rng.NextBytes(key_);
			SetValue(x);
		}

		// Property
		public T v
		{
			get { return GetValue(); }
			set { SetValue(value); }
		}

		// Exec
		internal virtual T Transform(T x)
		{
			throw new InvalidCastException("Unsupported Type: " + x.GetType().ToString());
		}

		internal void ApplyKey(byte[] x)
		{
			for(int i = 0; i < x.Length; i++)
			{
				// The key repeats every 4 bytes, so a double's 8 bytes use it twice.
				x[i] = (byte)(x[i] ^ key_[i % 4]);
			}
		}

		// Member Functions
		public T GetValue() {
			// XORing again with the same key restores the value, since Transform(Transform(x))
			// equals x.
			var nv = Transform(stored_);
			// A mismatch means the encoded copy no longer matches what SetValue wrote; the plain
			// copy is replaced, so the listener fires once per change.
			if (plain_.Equals(nv) == false) {
				plain_ = nv;
				EV<T>.FireEVEvent();
			}
			return nv;
		}

		public void SetValue(T x) {
			plain_ = x;
			stored_ = Transform(x);
		}

		// Members
		private T plain_;
		private byte[] key_;
		private T stored_;
	}

	public class EV_int : EV<int>
	{
		public EV_int() : base() {}
		public EV_int(int x) : base(x) {}
		internal override int Transform(int x)
		{
			var ret = BitConverter.GetBytes(x); ApplyKey(ret); return BitConverter.ToInt32(ret, 0);
		}
	}

	public class EV_float : EV<float>
	{
		public EV_float() : base() {}
		public EV_float(float x) : base(x) {}
		internal override float Transform(float x)
		{
			var ret = BitConverter.GetBytes(x); ApplyKey(ret); return BitConverter.ToSingle(ret, 0);
		}
	}

	public class EV_double : EV<double>
	{
		public EV_double() : base() {}
		public EV_double(double x) : base(x) {}
		internal override double Transform(double x)
		{
			var ret = BitConverter.GetBytes(x); ApplyKey(ret); return BitConverter.ToDouble(ret, 0);
		}
	}
}
