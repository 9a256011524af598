using System;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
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
        [ReadOnly(true)]
        public string Vendor
        {
            set
            {
                _vendor = value;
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
        [ReadOnly(true)]
        public bool VendorAsaSPAParameter
        {
            set
            {
                _vendorParameter = value;
            }
            get
            {
                return _vendorParameter;
            }
   
        }

        [Category("Hardware Revision")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string HardwareRevision
        {
            set
            {
                _hardwareRevision = value;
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
        [ReadOnly(true)]
        public bool HardwareRevisionAsaSPAParameter
        {
            set
            {
                _hardwareRevisionParameter = value;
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
        [ReadOnly(true)]
        public string SoftwareRevision
        {
            set
            {
                _softwareRevision = value;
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
        [ReadOnly(true)]
        public bool SoftwareRevisionAsaSPAParameter
        {
            set
            {
                _softwareRevisionParameter = value;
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
        [ReadOnly(true)]
        public string SerialNumber
        {
            set
            {
                _serialNumber = value;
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
        [ReadOnly(true)]
        public bool SerialNumberAsaSPAParameter
        {
            set
            {
                _serialNumberParameter = value;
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
        [ReadOnly(true)]
        public string Location
        {
            set
            {
                _location = value;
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
        [ReadOnly(true)]
        public bool LocationAsaSPAParameter
        {
            set
            {
                _locationParameter = value;
            }
            get
            {
                return _locationParameter;
            }
   
        }

        #endregion Version Number and Describer Information
    }
}
