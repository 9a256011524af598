/*
 * Holds the class, instance and prefix strings of a logical node for a property grid. All three
 * sit in the Basic category, are read-only there and start as empty strings, and the constructor
 * sets the inherited Description to the node's label.
 */
using DRAVEVIO.SCLTool.Utilities;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
	/// <summary>
	/// Summary description for LNProperties.
	/// </summary>
	public class LNProperties : CommonProperties
	{
		/// <summary>
		/// Read and written through LogicalNodeClass, which LNTreeNodeSCD exposes as LNClass.
		/// </summary>
		private string _logicalNodeClass = string.Empty;
		private string _logicalNodeInstance = string.Empty;
		private string _logicalNodePrefix = string.Empty;

		public LNProperties()
		{
			this.Description = "Logical Node";
		}

		#region Properties

		[Description("")]
		[ReadOnly(true)]
		[Browsable(true)]
		[Category("Basic")]
		public string LogicalNodeClass
		{
			get
			{
				return _logicalNodeClass;
			}
			set
			{
				_logicalNodeClass = value;
			}
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[Category("Basic")]
		[Description("")]
		public string LogicalNodeInstance
		{
			get
			{
				return _logicalNodeInstance;
			}
			set
			{
				_logicalNodeInstance = value;
			}
		}

		[Category("Basic")]
		[Description("")]
		[ReadOnly(true)]
		[Browsable(true)]
		public string LogicalNodePrefix
		{
			get
			{
				return _logicalNodePrefix;
			}
			set
			{
				_logicalNodePrefix = value;
			}
		}
		#endregion
	}
}
