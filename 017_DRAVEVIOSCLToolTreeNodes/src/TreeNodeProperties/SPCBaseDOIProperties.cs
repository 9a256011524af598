/*
 * Shared base for SPC data object properties whose sub-type decides which concrete class holds
 * them. Setting SubType does more than change a field: it builds an instance of the class for the
 * new sub-type from this one, hands it the stored instances for both sub-types with this instance
 * filed under the old sub-type, and raises SPCPropertyChangeEvent with the new instance as sender
 * so the holder can swap it in. A later switch back can then reach the earlier instance through
 * OneSPAPointForOperation or TwoSPAPointForOperation.
 */
using System;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class SPCBaseDOIProperties : DOIProperties
    {
        /// <summary>
        /// Slots for instances kept per sub-type; they hold plain DOIProperties objects until a
        /// sub-type change stores a real one.
        /// </summary>
        private DOIProperties _oneSPAPointForOperation = new DOIProperties();
        public event DOIPropertyEventHandler SPCPropertyChangeEvent;
        private DOIProperties _twoSPAPointForOperation = new DOIProperties();
        internal BSCAndSPCDOTypeSubType SPCsubType;
        [Category("Sub-Type")]
        [Browsable(true)]
        [ReadOnly(true)]
        public BSCAndSPCDOTypeSubType SubType
        {
            get { return SPCsubType; }
            // The old value is captured before assignment because StoreOldPropertyTypeData needs
            // both. This instance keeps the new value too, and any set, even to the same value,
            // builds and announces a new instance.
            set
            {
                BSCAndSPCDOTypeSubType tempStore = SPCsubType;
                SPCsubType = value;
                StoreOldPropertyTypeData(SPCsubType, tempStore);
            }
        }

        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties OneSPAPointForOperation
        {
            get { return this._oneSPAPointForOperation; }
            set { this._oneSPAPointForOperation = value; }
        }
        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties TwoSPAPointForOperation
        {
            get { return this._twoSPAPointForOperation; }
            set { this._twoSPAPointForOperation = value; }
        }

        private DOIProperties GetOldDOIProperty(BSCAndSPCDOTypeSubType oldType, ref string sAddr)
        {
            DOIProperties doi = null;
            switch (oldType)
            {
                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    doi = this.TwoSPAPointForOperation;
                    break;
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    doi = this.OneSPAPointForOperation;
                    break;
            }
            return doi;
        }

        private void SetOldDOIProperty(BSCAndSPCDOTypeSubType oldType, ref DOIProperties newDOI)
        {
            // The cast requires newDOI to be an SPCBaseDOIProperties and throws otherwise. Both
            // slots are carried over first, then the slot for the old sub-type is overwritten with
            // this instance. Example: switching from One to Two leaves the new object's
            // OneSPAPointForOperation pointing at this instance.
            SPCBaseDOIProperties baseDoi = (SPCBaseDOIProperties)newDOI;
            baseDoi.TwoSPAPointForOperation = this.TwoSPAPointForOperation;
            baseDoi.OneSPAPointForOperation = this.OneSPAPointForOperation;
            switch (oldType)
            {
                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    baseDoi.TwoSPAPointForOperation = this;
                    break;
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    baseDoi.OneSPAPointForOperation = this;
                    break;
            }
        }

        private void StoreOldPropertyTypeData(BSCAndSPCDOTypeSubType currentValue, BSCAndSPCDOTypeSubType oldType)
        {
            DOIProperties newDoiProperties = null;
            string str = string.Empty;
            DOIProperties oldProperties = this;
            switch (currentValue)
            {
                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    newDoiProperties = new SPCDOIProperties(oldProperties);
                    SetOldDOIProperty(oldType, ref newDoiProperties);
                    ((SPCBaseDOIProperties)newDoiProperties).SPCsubType = BSCAndSPCDOTypeSubType.TwoSPAPointForOperation;
                    if (this.SPCPropertyChangeEvent != null)
                    {
                        this.SPCPropertyChangeEvent(newDoiProperties, new EventArgs());
                    }
                    break;
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    newDoiProperties = new SPCSinglePointDOIProperties(oldProperties);
                    SetOldDOIProperty(oldType, ref newDoiProperties);
                    ((SPCBaseDOIProperties)newDoiProperties).SPCsubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                    if (this.SPCPropertyChangeEvent != null)
                    {
                        this.SPCPropertyChangeEvent(newDoiProperties, new EventArgs());
                    }
                    break;
            }
        }
    }
}
