namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Wait window.
    /// </summary>
    public class frmWait : System.Windows.Forms.Form
    {
    }
}
