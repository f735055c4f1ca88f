/*
 * Puts an external program behind Start, Stop and IsRunning, so callers can manage an ordinary
 * executable and a Windows service in the same way. ResidentExecutable launches the file found at
 * its install directory plus executable name, and finds running copies by process name. It logs
 * any failure and reports it as false.
 */
using System;
using System.Diagnostics;
using System.IO;
using PelneBex.Core;
using PelneBex.PelneBexException;

namespace PelneBex.Configuration
{
	/// <summary>
	/// Base class for a resident program that can be started, stopped and checked.
	/// </summary>
	public abstract class ResidentBase
	{	
		/// <summary>
		/// Only ResidentExecutable sets _InstalledDirectory; the parameterless constructor leaves
		/// all three fields null.
		/// </summary>
		protected string _ExeName;
		protected string _InstalledDirectory;
		protected string _Arguments;
		
		public abstract bool Stop();
		public abstract bool Start();
		public abstract bool IsRunning();

		public ResidentBase(string exeName, string arguments)
		{
			_ExeName = exeName;
			_Arguments = arguments;
		}

		public ResidentBase()
		{
		}

		public string ExeName
		{ 
			get 
			{ 
				return _ExeName ; 
			} 
			set 
			{
				_ExeName= value;
			}
		}

		public string Arguments
		{ 
			get 
			{ 
				return _Arguments ; 
			} 
			set 
			{
				_Arguments = value;
			}
		}

	}

	public class ResidentExecutable : ResidentBase
	{

		public ResidentExecutable(string exeName, string arguments, string installedDirectory) : base (exeName, arguments)
		{
			_InstalledDirectory = installedDirectory;
		}

		public override bool Start()
		{
			bool retVal = false;

			using(Process processShell = new Process())
			{
				try
				{
					// The directory is joined by plain concatenation, so it must end with a
					// separator, as in "C:\App\" plus "Tray.exe".
					processShell.StartInfo.FileName = _InstalledDirectory + _ExeName;
					processShell.StartInfo.Arguments = _Arguments;
					// With ErrorDialog false, a launch failure throws instead of showing a dialog,
					// so it reaches the catch below.
					processShell.StartInfo.ErrorDialog = false;
					processShell.Start();
					// True means the process was launched, not that it finished starting up.
					// Disposing the Process object afterwards does not end the program.
					retVal = true ;
				}
				catch(Exception e)
				{
					EventLogger.LogEvent(ErrorFormatter.FormatException(e, this.ToString()), System.Diagnostics.EventLogEntryType.Error);
					retVal = false;
				}
			}

			return retVal;
		}

		public override bool Stop()
		{
			bool bRet = true;

			Process[] running ;
			// Only the name without folder or extension is matched. "C:\App\Tray.exe" therefore
			// kills every running process named "Tray", wherever it was started from. When none is
			// running, the result is true.
			string fileName = Path.GetFileNameWithoutExtension(_InstalledDirectory + _ExeName);

			running = Process.GetProcessesByName(fileName);

			foreach (Process p in running)
			{
				using(p)
				{	
					try
					{                    
						p.Kill();
			
						// One process that survives makes the whole stop fail.
						if(p.HasExited == false && p.WaitForExit(Utility.CalculateMilliseconds(0,1)) == false)
							bRet = false;
					}
					catch(Exception e )
					{
						EventLogger.LogEvent(ErrorFormatter.FormatException(e, this.ToString()), System.Diagnostics.EventLogEntryType.Error);
						bRet = false;
					}
				}
			}

			return bRet;
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Executable: ");
			sb.Append(_InstalledDirectory);
			sb.Append(this.ExeName);
			sb.Append(Environment.NewLine);

			if (_Arguments != string.Empty)
			{
				sb.Append("Arguments: ");
				sb.Append(_Arguments);
				sb.Append(Environment.NewLine);
			}
			
			return sb.ToString();
		}

		public override bool IsRunning()
		{
			bool running = false;
			try
			{
				string fileName = Path.GetFileNameWithoutExtension(_InstalledDirectory + _ExeName);
				Process[] p = Process.GetProcessesByName(fileName);

				// Matches by name only, as Stop does, so a program with the same name from another
				// folder also counts.
				running = p.Length > 0;
			}
			catch(Exception e)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(e, this.ToString()), System.Diagnostics.EventLogEntryType.Error);
				running = false;
			}
			return running;
		}
	}

}
