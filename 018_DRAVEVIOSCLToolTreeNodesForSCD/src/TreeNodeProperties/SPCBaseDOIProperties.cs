using System;
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class is used to save the properties related to various IEC DOTypes and its sub types in the "SPC" DOType specified in 61850-7-3 Pg 70.
    /// This class has been inherited by the classes which handle properties relating to all IEC DOTypes and its sub types present in 
    /// subclause 9.2 Table 2 of TRO 1541 Draft V0.9.9   
    /// </summary>
    public class SPCBaseDOIProperties : DOIProperties
    {

        /// <summary>
        /// This datamember specifies the sub-type of SPC CDC class.
        /// </summary>
        internal BSCAndSPCDOTypeSubType SPCsubType;

        private DOIProperties _oneSPAPointForOperation = new DOIProperties();
        private DOIProperties _twoSPAPointForOperation = new DOIProperties();

        /// <summary>
        /// This event is used to notify when subtype of SPC CDC class is changed.
        /// </summary>
        public event DOIPropertyEventHandler SPCPropertyChangeEvent;

        /// <summary>
        /// This property is used to set/get TwoSPA Parameter sub type of SPC CDC class.
        /// </summary>
        [Category("Sub-Type")]
        [Browsable(true)]
        [ReadOnly(true)]
        public BSCAndSPCDOTypeSubType SubType
        {
            set
            {
                BSCAndSPCDOTypeSubType oldType = SPCsubType;
                SPCsubType = value;
                //change old values to the new TYPE
                StoreOldPropertyTypeData(SPCsubType, oldType);
            }
            get
            {
                return SPCsubType;
            }
        }

        /// <summary>
        /// This property is used to set/get OneSPAPointForOperationAddress sub type of SPC CDC class.
        /// </summary>
        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties OneSPAPointForOperation
        {
            set
            {
                _oneSPAPointForOperation = value;
            }
            get
            {
                return _oneSPAPointForOperation;
            }
        }

        /// <summary>
        /// This property is used to set/get TwoPointForOperation sub type of SPC CDC class.
        /// </summary>
        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties TwoSPAPointForOperation
        {
            set
            {
                _twoSPAPointForOperation = value;
            }
            get
            {
                return _twoSPAPointForOperation;
            }
        }

        /// <summary>
        /// This function gets the property of SPC CDC class based on its sub type.
        /// </summary>
        /// <param name="type">This parameter is used to find respective sub type in SPC CDC class.</param>
        /// <returns>returns respective subtype property of SPC class.</returns>
        private DOIProperties GetOldDOIProperty(BSCAndSPCDOTypeSubType oldType, ref string sAddr)
        {
            DOIProperties newDOI = null;

            switch (oldType)
            {
                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    newDOI = TwoSPAPointForOperation;
                    break;
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    newDOI = OneSPAPointForOperation;
                    break;

            }
            return newDOI;
        }

        /// <summary>
        /// This function is used to set the respective subtype property of X class and intialisaes others with their previous values.
        /// </summary>
        /// <param name="type">This parameter defines the subtype of respective CDC class in X CDC class.</param>
        private void SetOldDOIProperty(BSCAndSPCDOTypeSubType oldType, ref DOIProperties newDOI)
        {
            ((SPCBaseDOIProperties)newDOI).TwoSPAPointForOperation = this.TwoSPAPointForOperation;
            ((SPCBaseDOIProperties)newDOI).OneSPAPointForOperation = this.OneSPAPointForOperation;

            switch (oldType)
            {
                //since the old one will be set together at first

                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    ((SPCBaseDOIProperties)newDOI).TwoSPAPointForOperation = this;
                    break;
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    ((SPCBaseDOIProperties)newDOI).OneSPAPointForOperation = this;
                    break;
            }
        }
        /// <summary>
        /// This function creates X object based on the given subtype and calls the function to assign the old subtype properties to X object.
        /// </summary>
        /// <param name="newType">This parameter defines the subtype of respective CDC class in X CDC class.</param>
        /// <param name="oldType">This parameter defines the existing(old) subtype of respective CDC class in X CDC class.</param>
        private void StoreOldPropertyTypeData(BSCAndSPCDOTypeSubType currentValue, BSCAndSPCDOTypeSubType oldType)
        {
            DOIProperties newDOI = new SPCBaseDOIProperties();
            string sAddr = string.Empty;
            DOIProperties doiProperty = this;
            
            switch (currentValue)
            {

                case BSCAndSPCDOTypeSubType.TwoSPAPointForOperation:
                    newDOI = new SPCDOIProperties(doiProperty);
                    SetOldDOIProperty(oldType, ref newDOI);
                    ((SPCBaseDOIProperties)newDOI).SPCsubType = BSCAndSPCDOTypeSubType.TwoSPAPointForOperation;
                    if (SPCPropertyChangeEvent != null)
                        SPCPropertyChangeEvent(newDOI, new EventArgs());
                    break;
                case BSCAndSPCDOTypeSubType.OneSPAPointForOperation:
                    newDOI = new SPCSinglePointDOIProperties(doiProperty);
                    SetOldDOIProperty(oldType, ref newDOI);
                    ((SPCBaseDOIProperties)newDOI).SPCsubType = BSCAndSPCDOTypeSubType.OneSPAPointForOperation;
                    if (SPCPropertyChangeEvent != null)
                        SPCPropertyChangeEvent(newDOI, new EventArgs());

                    break;
            }
        }
    }
}
