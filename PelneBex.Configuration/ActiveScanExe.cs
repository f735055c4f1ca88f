/*
 * Holds settings for one executable (name, install directory, description, registry key) as
 * get/set properties over protected fields, with no checks.
 */
namespace PelneBex.Configuration
{
	public class ActiveScanExe
	{
		/// <summary>
		/// Starts as null, unlike the other strings, which start empty, so callers reading
		/// RegKeyToInstallDirectory must handle null.
		/// </summary>
		protected string _regKeyToInstallDirectory = null;
	
		protected string _exeName = string.Empty;
		protected string _installedDirectory = string.Empty;
		protected string _description = string.Empty;

	    public ActiveScanExe()
	    {

	    }
	    
	    public string ExeName 
		{
			get { return _exeName; }
			set { _exeName = value; }
		}
		public string InstalledDirectory
		{
			get { return _installedDirectory; }
			set { _installedDirectory = value; }
		}
		public string RegKeyToInstallDirectory
		{
			get { return _regKeyToInstallDirectory; }
			set { _regKeyToInstallDirectory = value;}
		}	
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
	}
}
