using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace PelneBex.Core
{
	public enum WindowsVersion
	{
		Unknown,
		Win2000,
		XP,
		Server2003,
		Vista
	}

	/// <summary>
	/// Shared helpers for times, the registry, the Windows version, the network card and downloads.
	/// </summary>
	public class Utility
	{
		public static int CalculateMilliseconds(int hours, int minutes)
		{
			return ((hours * 60) + minutes) * 60 * 1000;
		}

		public static int CalculateMilliseconds(int seconds)
		{
			return seconds * 1000;
		}

		/// <summary>
		/// The name is a whole registry value path, HIVE\key\...\valueName; a missing key or value
		/// reads as empty.
		/// </summary>
		public static string GetRegistryKeyStringValue(string name)
		{
			int split = name.LastIndexOf('\\');
			object value = Registry.GetValue(name.Substring(0, split), name.Substring(split + 1), null);
			return value == null ? string.Empty : value.ToString();
		}

		/// <summary>
		/// Reads as GetRegistryKeyStringValue does; a missing key or value reads as 0.
		/// </summary>
		public static int GetRegistryKeyIntValue(string name)
		{
			string value = GetRegistryKeyStringValue(name);
			return value == string.Empty ? 0 : Convert.ToInt32(value);
		}

		/// <summary>
		/// Writes a DWORD value, creating the key when it is missing.
		/// </summary>
		public static void SetRegistryKeyIntValue(string name, int value)
		{
			int split = name.LastIndexOf('\\');
			Registry.SetValue(name.Substring(0, split), name.Substring(split + 1), value, RegistryValueKind.DWord);
		}

		public static WindowsVersion GetWindowsVersion()
		{
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform != PlatformID.Win32NT)
				return WindowsVersion.Unknown;
			if (os.Version.Major >= 6)
				return WindowsVersion.Vista;
			if (os.Version.Major == 5)
			{
				switch (os.Version.Minor)
				{
					case 0: return WindowsVersion.Win2000;
					case 1: return WindowsVersion.XP;
					default: return WindowsVersion.Server2003;
				}
			}
			return WindowsVersion.Unknown;
		}

		/// <summary>
		/// The address of the first network card that is not the loopback one, as hyphen-separated
		/// hex pairs; empty when there is none.
		/// </summary>
		public static string GetMACAddress()
		{
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
			{
				byte[] address = nic.GetPhysicalAddress().GetAddressBytes();
				if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && address.Length > 0)
					return BitConverter.ToString(address);
			}
			return string.Empty;
		}

		/// <summary>
		/// True when the local file exists and has the length that the server gives for the url.
		/// </summary>
		public static bool CompareLocalAndRemoteFiles(string localFile, string url)
		{
			if (!File.Exists(localFile))
				return false;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "HEAD";
			using (WebResponse response = request.GetResponse())
			{
				return response.ContentLength == new FileInfo(localFile).Length;
			}
		}
	}
}
