/*
 * Holds one tool's selection, category, install state and download details as plain properties. It
 * raises IsSelectedChanged only when the selection flag actually changes value.
 */
using System;
using Microsoft.Win32;

namespace PelneBex.Configuration
{
	/// <summary>
	/// Used to store Tool Information
	/// </summary>
	public class Tool 
	{
		bool _isSelected;
		String _toolName;
		String _setupFileName;
		String _downloadLink;

		bool _canAutoDownload;
		ToolCategory _category;
		bool _isInstalled;
		ActiveScanExe _activeScanExe = null;

		// Events
		public event EventHandler IsSelectedChanged;

		// Event Handling Methods

		protected virtual void OnIsSelectedChanged(EventArgs e)
		{
			// Handlers run synchronously on the thread that set IsSelected, before the setter
			// returns.
			if (IsSelectedChanged != null)
				IsSelectedChanged(this, e);
		}

		// Constructors
		public Tool()
		{
		}

		// Properties
		public bool IsSelected
		{ 
			get 
			{ 
				return _isSelected ; 
			} 
			set 
			{
				// Assigning the current value again raises no event, so handlers see only real
				// changes, such as false to true.
				if(_isSelected != value)
				{
					_isSelected = value;
					OnIsSelectedChanged(EventArgs.Empty);
				}
				else
					_isSelected = value;
			}
		}
		
		
		public String ToolName
		{ 
			get 
			{ 
				return _toolName; 
			} 
			set 
			{
				_toolName = value;
			}
		}

		public String SetupFileName
		{ 
			get 
			{ 
				return _setupFileName; 
			} 
			set 
			{
				_setupFileName = value;
			}
		}

		public String DownloadLink
		{ 
			get 
			{ 
				return _downloadLink; 
			} 
			set 
			{
				_downloadLink = value;
			}
		}

		public bool CanAutoDownload
		{ 
			get 
			{ 
				return _canAutoDownload; 
			} 
			set 
			{
				_canAutoDownload = value;
			}
		}
		
		public ToolCategory Category
		{ 
			get 
			{ 
				return _category; 
			} 
			set 
			{
				_category = value;
			}
		}

		public bool IsInstalled
		{ 
			get 
			{ 
				return _isInstalled; 
			} 
			set 
			{
				_isInstalled = value;
			}
		}

		public ActiveScanExe ActiveScanExe
		{ 
			get 
			{ 
				return _activeScanExe; 
			} 
			set 
			{
				_activeScanExe = value;
			}
		}
	}

}
