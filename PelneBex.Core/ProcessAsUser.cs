using System.Diagnostics;

namespace PelneBex.Core
{
	/// <summary>
	/// Starts a command line for the user who is logged on. The program may be quoted; the rest
	/// of the line is its arguments.
	/// </summary>
	public class ProcessAsUser
	{
		public static long Launch(string commandLine)
		{
			return Launch(commandLine, 0);
		}

		/// <summary>
		/// With a wait, returns the program's exit code when it ends within the wait; otherwise
		/// returns the process id.
		/// </summary>
		public static long Launch(string commandLine, int waitMilliseconds)
		{
			string line = commandLine.Trim();
			string program;
			string arguments;
			if (line.StartsWith("\""))
			{
				int end = line.IndexOf('"', 1);
				program = line.Substring(1, end - 1);
				arguments = line.Substring(end + 1).Trim();
			}
			else
			{
				int end = line.IndexOf(' ');
				program = end < 0 ? line : line.Substring(0, end);
				arguments = end < 0 ? string.Empty : line.Substring(end + 1).Trim();
			}

			using (Process process = new Process())
			{
				process.StartInfo.FileName = program;
				process.StartInfo.Arguments = arguments;
				process.Start();
				if (waitMilliseconds > 0 && process.WaitForExit(waitMilliseconds))
					return process.ExitCode;
				return process.Id;
			}
		}
	}
}
