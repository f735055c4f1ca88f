/*
 * Controls a Windows service by name through ServiceController. A service already in the target
 * state counts as success; otherwise the code waits up to a minute for that state. Start and Stop
 * log exceptions and return false, while IsRunning lets them propagate.
 */
using System;
using PelneBex.PelneBexException;
using System.ServiceProcess ;
using System.Text;

namespace PelneBex.Configuration
{
	/// <summary>
	/// A resident program that runs as a Windows service.
	/// </summary>
	public class ResidentService : ResidentBase
	{
		protected string _ServiceName;
		
		/// <summary>
		/// exeName and arguments are stored, but Start, Stop and IsRunning use only ServiceName.
		/// </summary>
		public ResidentService(string exeName, string arguments, string serviceName) : base (exeName, arguments)
		{
			_ServiceName = serviceName;
		}

		public string ServiceName
		{ 
			get 
			{ 
				return _ServiceName; 
			} 
			set 
			{
				_ServiceName = value;
			}
		}

		public override bool Start()
		{
			try
			{
				using (ServiceController sc = new ServiceController (this.ServiceName))
				{
					// Returning early avoids calling Start on a service that is already running,
					// which ServiceController rejects with an exception.
					if (sc.Status == ServiceControllerStatus.Running)
					{
						return true;
					}

					sc.Start();
					// WaitForStatus throws a timeout exception if the state is not reached within
					// the minute. The catch below reports that as false.
					sc.WaitForStatus(ServiceControllerStatus.Running,TimeSpan.FromMinutes(1.0d));	// 1 minutes.
					return (sc.Status == ServiceControllerStatus.Running);
				}
			}
			catch(Exception e)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(e, this.ToString()), System.Diagnostics.EventLogEntryType.Error);
			}
			return false;
		}


		public override bool Stop()
		{
			try
			{
				using (ServiceController sc = new ServiceController (this.ServiceName))
				{
					if (sc.Status == ServiceControllerStatus.Stopped)
					{
						return true;
					}
					
					sc.Stop();
					sc.WaitForStatus(ServiceControllerStatus.Stopped,TimeSpan.FromMinutes(1.0d));	// 1 minutes.
					return (sc.Status == ServiceControllerStatus.Stopped);
				}
			}
			catch(Exception e)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(e, this.ToString()), System.Diagnostics.EventLogEntryType.Error);
			}
			return false;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Service: ");
			sb.Append(_ServiceName);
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
			using (ServiceController sc = new ServiceController (this.ServiceName))
			{
				// A service that is still starting counts as running. Nothing here catches
				// exceptions, so an unknown service name reaches the caller.
				switch (sc.Status)
				{
					case ServiceControllerStatus.Running :
						running = true;
						break;
					case ServiceControllerStatus.StartPending :
						running = true;
						break;
					default :
						running = false;
						break;
				}
							
			}
			return running;
		}
	}
}
