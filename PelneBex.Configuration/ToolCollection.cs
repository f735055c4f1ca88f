/*
 * Keeps a typed list of Tool objects and re-raises any member's IsSelectedChanged as the
 * collection's own IsSelectedChanged, so one subscriber hears selection changes on every tool.
 * Add, Remove and the indexer setter hook and unhook the relay handler, and the count and lookup
 * properties rescan the whole list on each read.
 */
using System;
using System.Collections;

namespace PelneBex.Configuration
{
	public class ToolCollection : System.Collections.CollectionBase
	{
		public event EventHandler IsSelectedChanged;
		#region ToolCollection Constructor
		public ToolCollection()
		{
		}
		#endregion

		#region ToolCollection Event Methods
		protected virtual void OnIsSelectedChanged(EventArgs e)
		{
			if(IsSelectedChanged != null)
				IsSelectedChanged(this, e);
		}
		#endregion

		#region ToolCollection Methods
		public int Add(Tool tool)
		{
			// Hooking happens at Add, so an IsSelected change made on a tool before it is added
			// raises nothing on the collection.
			tool.IsSelectedChanged += new EventHandler(tool_IsSelectedChanged);
			return base.List.Add(tool);
		}

		public void Remove(Tool tool)
		{
			// A freshly built delegate still unhooks the earlier one, because delegates with the
			// same target and method compare equal.
			tool.IsSelectedChanged -= new EventHandler(tool_IsSelectedChanged);
			base.List.Remove(tool);
		}
		#endregion

		#region ToolCollection Indexer
		public Tool this[int index]
		{
			get
			{
				return base.List[index] as Tool;
			}
			set
			{
				// Hooks and unhooks IsSelectedChanged, as Add and Remove do.
				this[index].IsSelectedChanged -= new EventHandler(tool_IsSelectedChanged);
				value.IsSelectedChanged += new EventHandler(tool_IsSelectedChanged);
				base.List[index] = value;
			}
		}
		#endregion

		#region ToolCollection Event Handlers
		private void tool_IsSelectedChanged(object sender, EventArgs e)
		{
			// *** this is a pass-through event handler ***
			OnIsSelectedChanged(EventArgs.Empty);
		}
		#endregion

		#region ToolCollection Properties
		/// <summary>
		/// This property returns the number of tools that currently have the IsSelected property set to true.
		/// </summary>
		public int SelectedCount
		{
			get
			{
				int count = 0;
				foreach(Tool tool in this.List)
				{
					if(tool.IsSelected)
					{
						count ++;
					}
				}
				return count;
			}
		}

		public int InstalledCount
		{
			get
			{
				int count = 0;
				foreach(Tool tool in this.List)
				{
					if(tool.IsInstalled)
					{
						count ++;
					}
				}
				return count;
			}
		}

		/// <summary>
		/// Returns the first selected tool in list order, or null when none is selected; when
		/// several are selected, the later ones are ignored.
		/// </summary>
		public Tool SelectedTool
		{
			get
			{
				Tool oTool = null;
				foreach(Tool tool in this.List)
				{
					if(tool.IsSelected)
					{
						oTool = tool;
						break;
					}
				}
				return oTool;
			}
		}
		#endregion
	}
}
