namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// A report client of the relay's IEC 61850 report control blocks, as the RCA file names it.
    /// </summary>
    public class RCBBlockvaraibles
    {
        /// <summary>
        /// Client's IED name, IP address, subnet mask and default gateway.
        /// </summary>
        public string clientname, clientip, clientsubnet, clientgateway;
    }
}
