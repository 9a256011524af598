using System;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// This class stores the sub type specific attributes for a DPC object which needs to be displayed on the indiviudal node
    /// property grid control in IED virtualizer. Inherits the DOIProperties 
    /// class
    /// </summary>
    public class DPCBaseDOIProperties : DOIProperties
    {
        public event DOIPropertyEventHandler DPCPropertyChangeEvent;
        public DPCDOTypeSubType DPCSubType; 

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DPCBaseDOIProperties()
        {
        }
        

        #endregion

        #region Public Attributes

        /// <summary>
        /// To specify the sub type
        /// </summary>
        [Browsable(true)]
        [Category("Sub-Type")]
        public DPCDOTypeSubType SubType
        {
            get
            {
                return DPCSubType;
            }
            set
            {
                DPCDOTypeSubType oldValue = DPCSubType;
                DPCSubType = value;                
                this.StoreOldPropertyTypeData(DPCSubType, oldValue);
              
                
            }


        }
        
     
        /// <summary>
        /// To specify the Indication for Operation Data
        /// </summary>
        [Browsable(false)]
        [Category("Sub-Type")]
        public DOIProperties IndicationForOperation
        {
            get
            {

                return _dpcIndicationDOIProperties;
            }
            set
            {
                _dpcIndicationDOIProperties = value;
            }
        }

        /// <summary>
        /// To specify the Four Point Spa Point For Operation
        /// </summary>
        [Browsable(false)]
        [Category("Sub-Type")]
        public DOIProperties FourSPAPointForOperation
        {
            get
            {
                return _dpcDOIProperties;
                
                    
            }
            set
            {

                  _dpcDOIProperties = value;
               
               
            }

        }

        /// <summary>
        /// To specify the Four Point Spa Point Bypass
        /// </summary>
        [Browsable(false)]
        [Category("Sub-Type")]
        public DOIProperties FourSPAPoint_Bypass
        {
            get
            {
                
                return _dpcBypassDOIProperties;


            }
            set
            {
                
                   _dpcBypassDOIProperties = value;
                
               
            }

        }

        /// <summary>
        /// To specify the Single Point Operation DPC
        /// </summary>
        [Browsable(false)]
        [Category("Sub-Type")]
        public DOIProperties OneSPAPointForOperation
        {
            get
            {
                
                return _dpcSinglePoint;

          
            }
            set
            {

                   _dpcSinglePoint = value;
                
               
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the stored properties of the old type in case of switching between different DPC Types
        /// </summary>
        /// <param name="oldType"> the oldType to be converted</param>
        /// <param name="sAddr"> not changed</param>
        /// <returns>DOIProperties to be used</returns>
        private DOIProperties GetOldDOIProperty(DPCDOTypeSubType oldType, ref string sAddr)
        {
            DOIProperties oldProperty = null;
            switch (oldType)
            {
                case DPCDOTypeSubType.FourSPAPointForOperation:
                    oldProperty = FourSPAPointForOperation;
                    break;
                case DPCDOTypeSubType.IndicationOnly:
                    oldProperty = IndicationForOperation;
                    break;
                case DPCDOTypeSubType.OneSPAPointForOperation:
                    oldProperty = OneSPAPointForOperation;              
                    break;
                case DPCDOTypeSubType.SPA_4P_ByPass:
                    oldProperty = FourSPAPoint_Bypass;
                    break;
                default:
                    break;
            }
            return oldProperty;
        }

        /// <summary>
        /// Sets the oldType to the new value
        /// </summary>
        /// <param name="oldType"> type of old DOI to be converted</param>
        /// <param name="newDOI">newly created DOI</param>
        private void SetOldDOIProperty(DPCDOTypeSubType oldType, ref DOIProperties newDOI)
        {
            ((DPCBaseDOIProperties)newDOI).FourSPAPointForOperation = FourSPAPointForOperation;
            ((DPCBaseDOIProperties)newDOI).IndicationForOperation = IndicationForOperation;
            ((DPCBaseDOIProperties)newDOI).OneSPAPointForOperation = OneSPAPointForOperation;
            ((DPCBaseDOIProperties)newDOI).FourSPAPoint_Bypass = FourSPAPoint_Bypass;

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
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Method to store the old values for the last updated value in case the sub type of the DPC object is changed
        /// </summary>
        /// <param name="currentValue"> the current value</param>
        /// <param name="oldType"> the oldValue</param>
        private void StoreOldPropertyTypeData(DPCDOTypeSubType currentValue, DPCDOTypeSubType oldType)
        {           
            DOIProperties newProperty = new DPCBaseDOIProperties();
            string sAddr = string.Empty;
            DOIProperties oldProperty = GetOldDOIProperty(currentValue, ref sAddr);
            
            switch (currentValue)
            {
                case DPCDOTypeSubType.FourSPAPointForOperation:
                    newProperty = new DPCDOIProperties(oldProperty);
                    SetOldDOIProperty(oldType, ref newProperty);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent.Invoke(newProperty, new EventArgs());
                    break;
                case DPCDOTypeSubType.IndicationOnly:
                    newProperty = new DPCIndicationDOIProperties(oldProperty);
                    SetOldDOIProperty(oldType, ref newProperty);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent.Invoke(newProperty, new EventArgs());

                    break;
                case DPCDOTypeSubType.OneSPAPointForOperation:
                    newProperty = new DPCSinglePoint(oldProperty);
                    SetOldDOIProperty(oldType, ref newProperty);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent.Invoke(newProperty, new EventArgs());

                    break;
                case DPCDOTypeSubType.SPA_4P_ByPass:
                    newProperty = new DPCDOIBypass(oldProperty);
                    SetOldDOIProperty(oldType, ref newProperty);
                    if (DPCPropertyChangeEvent != null)
                        DPCPropertyChangeEvent.Invoke(newProperty, new EventArgs());

                    break;
                default:
                    break;
            }            
        }
                   
        
        #endregion
        
        #region Private Attributes

        DOIProperties _dpcIndicationDOIProperties = new DOIProperties();
        DOIProperties _dpcSinglePoint = new DOIProperties();
        DOIProperties _dpcDOIProperties = new DOIProperties();
        DOIProperties _dpcBypassDOIProperties = new DOIProperties();
        #endregion

    }


}
