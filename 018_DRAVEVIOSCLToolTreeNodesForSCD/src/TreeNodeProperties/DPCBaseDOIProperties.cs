/*
 * Holds the per-sub-type property sets for a double-point control data object and swaps in a new
 * object of the matching subclass whenever the sub-type changes. Setting SubType writes the field
 * and then calls StoreOldPropertyTypeData. That method builds the subclass for the new sub-type
 * from this instance and hands over the four stored sub-type slots. The slot for the sub-type
 * being left is pointed at this instance, so its values can be reused if the user switches back.
 * The new object goes out through DPCPropertyChangeEvent as the sender; this instance itself stays
 * unchanged apart from its sub-type.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class DPCBaseDOIProperties : DOIProperties
    {
        #region Event
        /// <summary>
        /// Raised once per SubType assignment that matches one of the four handled sub-types. The
        /// sender is the newly built replacement object, not this instance, and nothing is raised
        /// when there are no subscribers.
        /// </summary>
        public event DOIPropertyEventHandler DPCPropertyChangeEvent;
        #endregion

        #region Variables

        /// <summary>
        /// Writing this field directly changes the sub-type without building a replacement or
        /// raising the event. The subclass constructors use this path.
        /// </summary>
        public DPCDOTypeSubType DPCSubType;
        /// <summary>
        /// Each slot starts as a plain DOIProperties so it is never null until a setter assigns
        /// null. _dpcDOIProperties backs FourSPAPointForOperation.
        /// </summary>
        private DOIProperties _dpcIndicationDOIProperties = new DOIProperties();
        private DOIProperties _dpcSinglePoint = new DOIProperties();
        private DOIProperties _dpcDOIProperties = new DOIProperties();
        private DOIProperties _dpcBypassDOIProperties = new DOIProperties();

        #endregion

        #region Properties

        [Category("Sub-Type")]
        [Browsable(true)]
        public DPCDOTypeSubType SubType
        {
            get
            {
                return DPCSubType;
            }
            set
            {
                // The previous value is captured before the field is overwritten.
                // StoreOldPropertyTypeData therefore receives the new value as currentValue and
                // the old value as oldType.
                DPCDOTypeSubType oldType = DPCSubType;

                DPCSubType = value;

                // Runs even when the value is unchanged, so assigning the same sub-type still
                // builds a new object and raises the event.
                StoreOldPropertyTypeData(DPCSubType, oldType);
            }
        }

        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties IndicationForOperation
        {
            get { return _dpcIndicationDOIProperties; }
            set { _dpcIndicationDOIProperties = value; }
        }

        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties FourSPAPointForOperation
        {
            get { return _dpcDOIProperties; }
            set { _dpcDOIProperties = value; }
        }

        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties FourSPAPoint_Bypass
        {
            get { return _dpcBypassDOIProperties; }
            set { _dpcBypassDOIProperties = value; }
        }

        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties OneSPAPointForOperation
        {
            get { return _dpcSinglePoint; }
            set { _dpcSinglePoint = value; }
        }

        #endregion

        #region Functions
        private DOIProperties GetOldDOIProperty(DPCDOTypeSubType oldType, ref string sAddr)
        {
            DOIProperties doiProp = null;

            switch (oldType)
            {
                case DPCDOTypeSubType.FourSPAPointForOperation:
                    doiProp = FourSPAPointForOperation;
                    break;
                case DPCDOTypeSubType.IndicationOnly:
                    doiProp = IndicationForOperation;
                    break;
                case DPCDOTypeSubType.OneSPAPointForOperation:
                    doiProp = OneSPAPointForOperation;
                    break;
                case DPCDOTypeSubType.SPA_4P_ByPass:
                    doiProp = FourSPAPoint_Bypass;
                    break;
            }

            return doiProp;
        }

        /// <summary>
        /// The four casts require newDOI to be a DPCBaseDOIProperties. Every slot is first copied
        /// across from this instance, and the switch below then overrides one of them.
        /// </summary>
        private void SetOldDOIProperty(DPCDOTypeSubType oldType, ref DOIProperties newDOI)
        {
            ((DPCBaseDOIProperties)newDOI).FourSPAPointForOperation =
                this.FourSPAPointForOperation;
            ((DPCBaseDOIProperties)newDOI).IndicationForOperation =
                this.IndicationForOperation;
            ((DPCBaseDOIProperties)newDOI).OneSPAPointForOperation =
                this.OneSPAPointForOperation;
            ((DPCBaseDOIProperties)newDOI).FourSPAPoint_Bypass =
                this.FourSPAPoint_Bypass;

            // The slot named by oldType is pointed at this instance, which keeps the object being
            // left reachable from its replacement. An oldType outside the four cases leaves only
            // the copied slots.
            switch (oldType)
            {
                case DPCDOTypeSubType.FourSPAPointForOperation:
                    ((DPCBaseDOIProperties)newDOI).FourSPAPointForOperation = this;
                    break;
                case DPCDOTypeSubType.IndicationOnly:
                    ((DPCBaseDOIProperties)newDOI).IndicationForOperation = this;
                    break;
                case DPCDOTypeSubType.OneSPAPointForOperation:
                    ((DPCBaseDOIProperties)newDOI).OneSPAPointForOperation = this;
                    break;
                case DPCDOTypeSubType.SPA_4P_ByPass:
                    ((DPCBaseDOIProperties)newDOI).FourSPAPoint_Bypass = this;
                    break;
            }
        }

        /// <summary>
        /// Chooses the subclass by the new sub-type, builds it from this instance, transfers the
        /// slots and raises the event. A currentValue outside the four cases raises nothing.
        /// </summary>
        private void StoreOldPropertyTypeData(DPCDOTypeSubType currentValue, DPCDOTypeSubType oldType)
        {
            DOIProperties doiProp = new DPCBaseDOIProperties();
            string sAddr = string.Empty;

            DOIProperties oldDOI = this;

            switch (currentValue)
            {
                case DPCDOTypeSubType.FourSPAPointForOperation:
                    // For example, switching from IndicationOnly to FourSPAPointForOperation
                    // builds a DPCDOIProperties from this instance. Its IndicationForOperation
                    // becomes this, and its other three slots come from this instance's slots.
                    doiProp = new DPCDOIProperties(oldDOI);
                    SetOldDOIProperty(oldType, ref doiProp);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent(doiProp, new System.EventArgs());
                    break;
                case DPCDOTypeSubType.IndicationOnly:
                    doiProp = new DPCIndicationDOIProperties(oldDOI);
                    SetOldDOIProperty(oldType, ref doiProp);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent(doiProp, new System.EventArgs());                    
                    break;
                case DPCDOTypeSubType.OneSPAPointForOperation:
                    doiProp = new DPCSinglePoint(oldDOI);
                    SetOldDOIProperty(oldType, ref doiProp);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent(doiProp, new System.EventArgs());
                    break;
                case DPCDOTypeSubType.SPA_4P_ByPass:
                    doiProp = new DPCDOIBypass(oldDOI);
                    SetOldDOIProperty(oldType, ref doiProp);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent(doiProp, new System.EventArgs());
                    break;
            }            
        }

        #endregion
    }
}
