namespace DriverPackaging
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Explicit)]
	internal struct PropVariant
	{
		/// <summary>
		/// Explicit layout mirrors the native PROPVARIANT: a 2-byte type tag at offset 0, and every
		/// value field overlaid at offset 8, so only the field matching the tag is meaningful.
		/// </summary>
		[FieldOffset(0)] ushort _valueType;
		[FieldOffset(8)] IntPtr ptrVal;
		[FieldOffset(8)] byte byteVal;
		[FieldOffset(8)] long longVal;
		[FieldOffset(8)] short boolVal;
		[FieldOffset(8), MarshalAs(UnmanagedType.Struct)] NativeStruct structVal;

		[DllImport("ole32.dll", EntryPoint = "PropVariantClear")]
		private static extern int PropVariantClear(ref PropVariant pvar);

		/// <summary>Gets the <see cref="System.Runtime.InteropServices.VarEnum"/> for the type of this value.</summary>
		public VarEnum VarType => (VarEnum)_valueType;

		/// <summary>Sets this instance to be a string type.</summary>
		/// <param name="val">The string value to set.</param>
		public void SetValue(string val)
		{
			// Clear first so memory owned by a previous value, such as an earlier string, is
			// released before the union is overwritten.
			Clear();
			_valueType = (ushort)VarEnum.VT_LPWSTR;
			// The string is allocated with CoTaskMem so PropVariantClear can free it.
			ptrVal = Marshal.StringToCoTaskMemUni(val);
		}

		/// <summary>Sets this instance to be a Boolean type.</summary>
		/// <param name="val">The Boolean value to set.</param>
		public void SetValue(bool val)
		{
			Clear();
			_valueType = (ushort)VarEnum.VT_BOOL;
			// VARIANT_BOOL uses -1 (all bits set) for true and 0 for false, not 1.
			boolVal = (short)(val ? -1 : 0);
		}

		public string GetString() => Marshal.PtrToStringUni(ptrVal);

		/// <summary>Clears the current instance.</summary>
		public void Clear() => PropVariantClear(ref this);
	}
}
