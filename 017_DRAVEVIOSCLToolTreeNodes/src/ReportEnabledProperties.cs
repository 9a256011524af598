using System.Data;
using WeifenLuo.WinFormsUI;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes
{
	/// <summary>
	/// Summary description for ReportEnabledProperties.
	/// </summary>
	public class ReportEnabledProperties : CommonProperties
	{
		private int _max;
		private bool bIsCID = true;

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
		public bool IsCID
		{
			get
			{
				return bIsCID;
			}
			set
			{
				bIsCID = value;
			}
		}

		private string GetResourceMsg(string p_rscString)
		{
			ResourceManager resManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + LHClass.cul.Name, typeof(IEDProperties).Assembly);
			string msg = resManager.GetString(p_rscString);
			resManager.ReleaseAllResources();
			
			return msg;
		}
	}
}
