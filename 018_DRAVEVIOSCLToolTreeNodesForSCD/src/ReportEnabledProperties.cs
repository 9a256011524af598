/*
 * Property-grid data for a node's report-enabled setting. It holds a read-only Max count capped at
 * 5 and a hidden IsSCD flag that starts true, and reads its error text from a culture-specific
 * resource set.
 */
using System.Data;
using WeifenLuo.WinFormsUI;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
	/// <summary>
	/// Summary description for ReportEnabledProperties.
	/// </summary>
	public class ReportEnabledProperties : CommonProperties
	{
		private int _max;
		private bool bIsSCD = true;

		public ReportEnabledProperties()
		{
			Description = "Report Enabled";
		}

		[Description("")]
		[Category("Report Enabled")]
		[ReadOnly(true)]
		[Browsable(true)]
		public int Max
		{
			get
			{
				return _max;
			}
			set
			{
				// Values above 5 are refused: an error message is shown and _max keeps its old
				// value, so setting 7 after 3 leaves 3. The values 5, zero and negatives are
				// stored.
				if (value > 5)
				{		
					string errorMsg = this.GetResourceMsg("TreeNodes_ReportEnabledProperties_MS_EM_1");
					_utility.SCLToolErrorMessage(errorMsg);
					return;
				}
				_max = value;
			}
		}

		[Description("")]
		[Category("Misc")]
		[ReadOnly(true)]
		[Browsable(false)]
		public bool IsSCD
		{
			get
			{
				return bIsSCD;
			}
			set
			{
				bIsSCD = value;
			}
		}

		private string GetResourceMsg(string p_rscString)
		{
			// Messages come from the TreeNodes resource set for the current culture, in the
			// assembly that holds IEDNodeProperties.
			ResourceManager resManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + LHClass.cul.Name, typeof(IEDNodeProperties).Assembly);
			string msg = resManager.GetString(p_rscString);
			resManager.ReleaseAllResources();
			
			return msg;
		}
	}
}
