/*
 * Adds three text values to a DOI node's base properties: vendor, software revision and user
 * description. Each one is paired with a flag that marks it as a SPA parameter. All six appear in
 * a property grid, grouped into one category per pair, but are marked read-only there, so only
 * code that calls the setters can change them.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class LPLDOIProperties : DOIProperties
    {
        #region private variables

        /// <summary>
        /// Strings start as string.Empty and flags as false, so a fresh instance shows empty text
        /// and unticked flags rather than null.
        /// </summary>
        private string _vendor = string.Empty;
        private bool _vendorParameter = false;

        private string _softwareRevision = string.Empty;
        private bool _softwareRevisionParameter = false;

        private string _description = string.Empty;
        private bool _descriptionParameter = false;

        #endregion

        /// <summary>
        /// Only the base DOI properties are filled here, and the six values keep their defaults
        /// until set.
        /// </summary>
        public LPLDOIProperties(DOIProperties doiProperties)
        {
            SetBaseDOIProperties(doiProperties);
        }

        #region Shown Fields

        /// <summary>
        /// ReadOnly(true) only stops editing in a property grid; the public setter still accepts
        /// any value, null included.
        /// </summary>
        [Browsable(true)]
        [Category("Vendor")]
        [ReadOnly(true)]
        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        [Browsable(true)]
        [Category("Vendor")]
        [ReadOnly(true)]
        public bool VendorAsaSPAParameter
        {
            get { return _vendorParameter; }
            set { _vendorParameter = value; }
        }

        [Browsable(true)]
        [Category("Software Revision")]
        [ReadOnly(true)]
        public string SoftwareRevision
        {
            get { return _softwareRevision; }
            set { _softwareRevision = value; }
        }

        [Browsable(true)]
        [Category("Software Revision")]
        [ReadOnly(true)]
        public bool SoftwareRevisionAsaSPAParameter
        {
            get { return _softwareRevisionParameter; }
            set { _softwareRevisionParameter = value; }
        }

        [Browsable(true)]
        [Category("Description")]
        [ReadOnly(true)]
        public string UserDescription
        {
            get { return _description; }
            set { _description = value; }
        }

        [Browsable(true)]
        [Category("Description")]
        [ReadOnly(true)]
        public bool DescriptionAsaSPAParameter
        {
            get { return _descriptionParameter; }
            set { _descriptionParameter = value; }
        }

        #endregion
    }
}
