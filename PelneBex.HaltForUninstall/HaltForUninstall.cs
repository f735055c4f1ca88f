using System;
using System.Diagnostics;

namespace PelneBex.HaltForUninstall 
{
	class HaltForUninstall
	{
		[STAThread]
		static void Main(string[] args)
		{
			int ExitValue = 0;
			// With no argument nothing is killed and the exit code stays 0.
			if (args.Length > 0)
				ExitValue = KillProcessByName(args[0]);
			Environment.Exit(ExitValue);
		}

		static int KillProcessByName(string procName)
		{
			int ExitValue = 0;
			Process[] localProcs;

			// Every running process with this name is returned, so each instance gets a kill
			// attempt.
			localProcs = Process.GetProcessesByName(procName);

			if (localProcs.Length > 0)
			{
				foreach (Process proc in localProcs)
				{
					try
					{
						proc.Kill();
					}
					catch (Exception ex)
					{
						// A failed kill sets exit code 1, but the loop still tries the remaining
						// processes.
						ExitValue = 1;
					}
					finally
					{
						proc.Close();
						proc.Dispose();
					}
				}
			}

			return ExitValue;
		}
	}
}
