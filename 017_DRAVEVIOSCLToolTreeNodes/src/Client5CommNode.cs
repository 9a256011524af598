/*
 * Holds one shared set of IP address, subnet mask and gateway strings plus an added flag, reached
 * only through GetInnstance, which creates the object on first use. ResetClient5CommNode puts
 * every field back to the same defaults the private constructor sets, so callers reuse the single
 * object rather than making a new one.
 */
namespace DRAVEVIO.SCLTool.TreeNodes
{
    public class Client5CommNode
    {
        /// <summary>
        /// The one shared instance; it stays null until GetInnstance first runs.
        /// </summary>
        private static Client5CommNode _objClient5CommNode;
        private string _sIPAddr = string.Empty;
        private string _sIPSubnetAddr = string.Empty;
        private string _sIPGateWayAddr = string.Empty;
        private bool _bIsAdded;

        public string IPAddr
        {
            get { return _sIPAddr; }
            set { _sIPAddr = value; }
        }

        public string IPSubnetAddr
        {
            get { return _sIPSubnetAddr; }
            set { _sIPSubnetAddr = value; }
        }

        public string IPGatewayAddr
        {
            get { return _sIPGateWayAddr; }
            set { _sIPGateWayAddr = value; }
        }

        public bool IsAdded
        {
            get { return _bIsAdded; }
            set { _bIsAdded = value; }
        }

        private Client5CommNode()
        {
            _sIPAddr = "127.0.0.1";
            _sIPSubnetAddr = "255.255.255.0";
            _sIPGateWayAddr = "127.0.0.1";
            _bIsAdded = false;
        }

        /// <summary>
        /// Builds the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static Client5CommNode GetInnstance()
        {
            if (_objClient5CommNode == null)
            {
                _objClient5CommNode = new Client5CommNode();
            }
            return _objClient5CommNode;
        }

        /// <summary>
        /// Repeats the constructor's defaults, so a change to one set must be made in the other to
        /// keep them equal.
        /// </summary>
        public void ResetClient5CommNode()
        {
            _bIsAdded = false;
            _sIPAddr = "127.0.0.1";
            _sIPSubnetAddr = "255.255.255.0";
            _sIPGateWayAddr = "127.0.0.1";
        }

    }
}
