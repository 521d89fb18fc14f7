using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices;

namespace RalraLor
{
	public unsafe partial class BarcodeReader
	{
		// Pushes every engine setting (the engine's table names them by field) into the session.
		private void SetProperties()
		{
			foreach (Module1.SettingSlot slot in Module1.stSettings)
			{
				object value = GetType().GetField(slot.Tag).GetValue(this);
				IntPtr tag = Marshal.StringToHGlobalAnsi(slot.Tag);
				IntPtr text = Marshal.StringToHGlobalAnsi(value == null ? "" : value.ToString());
				Module1._st_set_property(m_hBarcode, (sbyte*)tag, (sbyte*)text);
				Marshal.FreeHGlobal(tag);
				Marshal.FreeHGlobal(text);
			}
		}

		// Reads every engine setting of the session back into its public field.
		private void GetProperties()
		{
			sbyte* text = stackalloc sbyte[256];
			foreach (Module1.SettingSlot slot in Module1.stSettings)
			{
				FieldInfo field = GetType().GetField(slot.Tag);
				IntPtr tag = Marshal.StringToHGlobalAnsi(slot.Tag);
				if (Module1._st_get_property(m_hBarcode, (sbyte*)tag, text, 256) == 0)
					field.SetValue(this, Convert.ChangeType(new String(text), field.FieldType));
				Marshal.FreeHGlobal(tag);
			}
		}

		// The product type of OSVERSIONINFOEXW (byte 282) is 1 on a workstation.
		private bool isWindowsServer()
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return false;
			byte* info = stackalloc byte[284];
			*(int*)info = 284;
			return Module1.GetVersionExW((_OSVERSIONINFOW*)info) != 0 && info[282] != 1;
		}
	}
}
