using System;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// This class is used to save the properties related to various IEC DOTypes and its sub types in the "DPL" DOType specified in 61850-7-3 Pg 59.
    /// This class has been inherited by the classes which handle properties relating to all IEC DOTypes and its sub types present in 
    /// subclause 9.2 Table 2 of TRO 1541 Draft V0.6.3 
    /// </summary>
    public class DPLDOIProperties : DOIProperties
    {
        public DPLDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }


        #region Declaration

        private bool _vendorParameter;
        private bool _hardwareRevisionParameter;
        private bool _softwareRevisionParameter;
        private bool _serialNumberParameter;
        private bool _locationParameter;

        private string _vendor = string.Empty;
        private string _hardwareRevision = string.Empty;
        private string _softwareRevision = string.Empty;
        private string _serialNumber = string.Empty;
        private string _location = string.Empty;

        #endregion Declaration

        #region Version number and Describer information

        [Category("Vendor")]
        [Browsable(true)]
        public string Vendor
        {
            set
            {
                _vendor = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _vendor;
            }
        }
        /// <summary>
        /// This property specifies the vendor parameter address variable will hold.
        /// </summary>
        [Category("Vendor")]
        [Browsable(true)]
        public bool VendorAsaSPAParameter
        {
            set
            {
                _vendorParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _vendorParameter;
            }
   
        }

        [Category("Hardware Revision")]
        [Browsable(true)]
        public string HardwareRevision
        {
            set
            {
                _hardwareRevision = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _hardwareRevision;
            }

        }
        /// <summary>
        /// This property specifies the hardware revision parameter when read using the SPA protocol.
        /// </summary>
        [Category("Hardware Revision")]
        [Browsable(true)]
        public bool HardwareRevisionAsaSPAParameter
        {
            set
            {
                _hardwareRevisionParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _hardwareRevisionParameter;
            }
        }
        /// <summary>
        /// This property specifies the software revision for the "DPL" node.
        /// </summary>
        [Category("Software Revision")]
        [Browsable(true)]
        public string SoftwareRevision
        {
            set
            {
                _softwareRevision = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _softwareRevision;
            }

        }
        /// <summary>
        /// This property specifies the software revision for the "DPL" node parameter when read using using the SPA protocol.
        /// </summary>
        [Category("Software Revision")]
        [Browsable(true)]
        public bool SoftwareRevisionAsaSPAParameter
        {
            set
            {
                _softwareRevisionParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _softwareRevisionParameter;
            }

        }

        /// <summary>
        /// This property specifies the serial number  of the "DPL" node.
        /// </summary>
        [Category("Serial Number")]
        [Browsable(true)]
        public string SerialNumber
        {
            set
            {
                _serialNumber = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _serialNumber;
            }
   
        }

        /// <summary>
        /// This property specifies the serial number  of the "DPL" node parameter when read using the SPA protocol.
        /// </summary>
        [Category("Serial Number")]
        [Browsable(true)]
        public bool SerialNumberAsaSPAParameter
        {
            set
            {
                _serialNumberParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _serialNumberParameter;
            }
   
        }
        /// <summary>
        /// This property specifies the location of the "DPL" node.
        /// </summary>
        [Category("Location")]
        [Browsable(true)]
        public string Location
        {
            set
            {
                _location = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _location;
            }
   
        }

        /// <summary>
        /// This property specifies the location of the "DPL" node parameter when read using the SPA protocol.
        /// </summary>
        [Category("Location")]
        [Browsable(true)]
        public bool LocationAsaSPAParameter
        {
            set
            {
                _locationParameter = value;
                if (ShortAddressChanged != null)
                {
                    ShortAddressChanged(ShortAddress);
                }
            }
            get
            {
                return _locationParameter;
            }
   
        }

        #endregion Version Number and Describer Information

        #region Overriden properties
        /// <summary>
        /// This property gets the short address of all the address specification parameters for SPA Address
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                return CommonDataClass + "," +
                       VendorAsaSPAParameter.ToString() + "," + Vendor + "," +
                       HardwareRevisionAsaSPAParameter.ToString() + "," + HardwareRevision + "," +
                       SoftwareRevisionAsaSPAParameter.ToString() + "," + SoftwareRevision + "," +
                       SerialNumberAsaSPAParameter.ToString() + "," + SerialNumber + "," +
                       LocationAsaSPAParameter.ToString() + "," + Location;
            }
        }
        #endregion Overriden properties
    }
}
