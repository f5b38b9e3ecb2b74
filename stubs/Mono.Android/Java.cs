// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): the Java.Lang,
// Java.IO, Java.Util and Java.Net types the app uses, running on .NET under Mono.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AndroidHost")]

namespace Java.Lang
{
	/// <summary>
	/// Base of every bound type. A boxed value (from an int or a string) is kept in Value, so
	/// ToString and Convert.ToInt32 give it back.
	/// </summary>
	public class Object : IDisposable, IConvertible
	{
		internal object Value;

		public Object()
		{
		}

		internal Object(object value)
		{
			Value = value;
		}

		internal static Object Wrap(object value)
		{
			if (value == null)
				return null;
			Object o = value as Object;
			if (o != null)
				return o;
			if (value is string)
				return new String((string)value);
			return new Object(value);
		}

		public static implicit operator Object(int value)
		{
			return new Object(value);
		}

		public static implicit operator Object(string value)
		{
			return value == null ? null : new String(value);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public override string ToString()
		{
			if (Value != null)
				return Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
			return base.ToString();
		}

		private object ValueForConvert()
		{
			if (Value == null)
				throw new InvalidCastException("Java.Lang.Object " + GetType().FullName + " holds no value.");
			return Value;
		}

		TypeCode IConvertible.GetTypeCode() { return Value == null ? TypeCode.Object : Type.GetTypeCode(Value.GetType()); }
		bool IConvertible.ToBoolean(IFormatProvider p) { return Convert.ToBoolean(ValueForConvert(), p); }
		byte IConvertible.ToByte(IFormatProvider p) { return Convert.ToByte(ValueForConvert(), p); }
		char IConvertible.ToChar(IFormatProvider p) { return Convert.ToChar(ValueForConvert(), p); }
		DateTime IConvertible.ToDateTime(IFormatProvider p) { return Convert.ToDateTime(ValueForConvert(), p); }
		decimal IConvertible.ToDecimal(IFormatProvider p) { return Convert.ToDecimal(ValueForConvert(), p); }
		double IConvertible.ToDouble(IFormatProvider p) { return Convert.ToDouble(ValueForConvert(), p); }
		short IConvertible.ToInt16(IFormatProvider p) { return Convert.ToInt16(ValueForConvert(), p); }
		int IConvertible.ToInt32(IFormatProvider p) { return Convert.ToInt32(ValueForConvert(), p); }
		long IConvertible.ToInt64(IFormatProvider p) { return Convert.ToInt64(ValueForConvert(), p); }
		sbyte IConvertible.ToSByte(IFormatProvider p) { return Convert.ToSByte(ValueForConvert(), p); }
		float IConvertible.ToSingle(IFormatProvider p) { return Convert.ToSingle(ValueForConvert(), p); }
		string IConvertible.ToString(IFormatProvider p) { return Convert.ToString(ValueForConvert(), p); }
		object IConvertible.ToType(Type t, IFormatProvider p) { return Convert.ChangeType(ValueForConvert(), t, p); }
		ushort IConvertible.ToUInt16(IFormatProvider p) { return Convert.ToUInt16(ValueForConvert(), p); }
		uint IConvertible.ToUInt32(IFormatProvider p) { return Convert.ToUInt32(ValueForConvert(), p); }
		ulong IConvertible.ToUInt64(IFormatProvider p) { return Convert.ToUInt64(ValueForConvert(), p); }
	}

	/// <summary>java.lang.String: a Java object holding a string.</summary>
	public sealed class String : Object
	{
		public String(string value) : base(value ?? "")
		{
		}
	}
}

namespace Java.IO
{
	/// <summary>java.io.File over the real file system.</summary>
	public class File : Java.Lang.Object
	{
		internal readonly string FullPath;

		public File(string pathname)
		{
			FullPath = pathname;
		}

		public File(File parent, string child)
		{
			FullPath = System.IO.Path.Combine(parent.FullPath, child);
		}

		internal string AbsolutePath { get { return System.IO.Path.GetFullPath(FullPath); } }

		public bool Exists()
		{
			return System.IO.File.Exists(FullPath) || System.IO.Directory.Exists(FullPath);
		}

		/// <summary>Creates every missing folder of the path; false when nothing was made.</summary>
		public bool Mkdirs()
		{
			if (Exists())
				return false;
			try
			{
				System.IO.Directory.CreateDirectory(FullPath);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Creates the file when it does not exist yet; false when it was already there.</summary>
		public bool CreateNewFile()
		{
			if (Exists())
				return false;
			using (new System.IO.FileStream(FullPath, System.IO.FileMode.CreateNew))
			{
			}
			return true;
		}

		public bool SetWritable(bool writable, bool ownerOnly)
		{
			if (!System.IO.File.Exists(FullPath))
				return false;
			System.IO.FileAttributes a = System.IO.File.GetAttributes(FullPath);
			if (writable)
				a &= ~System.IO.FileAttributes.ReadOnly;
			else
				a |= System.IO.FileAttributes.ReadOnly;
			System.IO.File.SetAttributes(FullPath, a);
			return true;
		}

		public override string ToString()
		{
			return FullPath;
		}
	}
}

namespace Java.Util
{
	/// <summary>java.util.UUID.</summary>
	public sealed class UUID : Java.Lang.Object
	{
		internal readonly Guid Guid;

		private UUID(Guid g)
		{
			Guid = g;
		}

		public static UUID FromString(string name)
		{
			return new UUID(Guid.Parse(name));
		}

		public override string ToString()
		{
			return Guid.ToString();
		}
	}
}

namespace Java.Net
{
	// The app only names this namespace in a using line.
	internal sealed class NamespaceMarker
	{
	}
}
