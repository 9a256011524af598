namespace ProgressDialog
{
    /// <summary>
    /// Progress window.
    /// </summary>
    public class ProgressDialog : System.Windows.Forms.Form
    {
    }
}
