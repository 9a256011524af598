/*
 * Supplies dispatchers through the broker interface, creating a new PCMDRDispatcher on every
 * GetDRDispatcher call.
 */
namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    using DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces;

    public class PCMDRDispatcherBroker : IPCMDRDispatcherBroker
    {
        public IPCMDRDispatcher GetDRDispatcher()
        {
            return new PCMDRDispatcher();
        }
    }

}
