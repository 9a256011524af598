namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// One object read from the relay's RCA file or from the file pool: a switching object (2-2 or the two
    /// switches of a 4-4 H-Bridge), a measurement or a report control block; each kind fills its own fields.
    /// A general status signal of a vertical communication object fills swobjectname (the FUPLA object),
    /// dio_chnannel, open_eventnumber and measureDesignation.
    /// </summary>
    public class SwitchingObject
    {
        #region Switching object

        /// <summary>
        /// FUPLA object type, e.g. "Switching object 2-2" or "Switching object 4-4 H".
        /// </summary>
        public string swobjectname;

        /// <summary>
        /// Open interlocked status: event numbers as in the file ("0 1"), the first (off) and the second (on).
        /// </summary>
        public string open_eventnumber, open_eventnumber_off, open_eventnumber_on;

        /// <summary>
        /// Close interlocked status: event numbers as in the file, the first (off) and the second (on).
        /// </summary>
        public string close_eventnumber, close_eventnumber_off, close_eventnumber_on;

        /// <summary>
        /// Data category (without its letter) of the open interlocked status.
        /// </summary>
        public string dio_dc;

        /// <summary>
        /// SPA channel of the switch.
        /// </summary>
        public string dio_chnannel;

        /// <summary>
        /// Data category (without its letter) of the close interlocked status.
        /// </summary>
        public string dic;

        /// <summary>
        /// Kind of switching device (0 disconnector, 1 circuit breaker, 2 earthing switch; 40 for the
        /// disconnector of a 4-4 H-Bridge).
        /// </summary>
        public string es_;

        /// <summary>
        /// Earthing switch of a 4-4 H-Bridge: open interlocked event numbers.
        /// </summary>
        public string open_eventnumber2, open_eventnumber_off2, open_eventnumber_on2;

        /// <summary>
        /// Earthing switch of a 4-4 H-Bridge: close interlocked event numbers.
        /// </summary>
        public string close_eventnumber2, close_eventnumber_off2, close_eventnumber_on2;

        /// <summary>
        /// Earthing switch of a 4-4 H-Bridge: open data category, SPA channel, close data category and kind (42).
        /// </summary>
        public string dio_dc2, dio_chnannel2, dic2, es_2;

        /// <summary>
        /// Event masks of the object: enabled events 1-16, 17-32, 33-48 and 49-64.
        /// </summary>
        public string switchingMask1, switchingMask2, switchingMask3, switchingMask4;

        /// <summary>
        /// True if the object's direct output commands hold both the V15 and V16 addresses (synchrocheck bypass).
        /// </summary>
        public bool SynchroCheck;

        #endregion

        #region Measurement

        /// <summary>
        /// DOI name, SPA register (channel and data category), instance number (1 or 2 for the network) and
        /// designation of a measurement.
        /// </summary>
        public string measureDOI, measureSPA, measureInstNumber, measureDesignation;

        #endregion

        #region Report control block

        /// <summary>
        /// ReportControl: buffered, bufTime, confRev and name.
        /// </summary>
        public string buff, bufftime, conf, reportid;

        /// <summary>
        /// TrgOps: dchg, qchg and dupd.
        /// </summary>
        public string data, quality, dataUpdate;

        /// <summary>
        /// RptEnabled max: the number of clients.
        /// </summary>
        public string client;

        /// <summary>
        /// OptFields: seqNum, bufOvfl, reasonCode, entryID, timeStamp, dataSet, dataRef and configRef.
        /// </summary>
        public string seq, overflow, resoncode, entryID, timestamp, dataset, dataref, configref;

        #endregion
    }
}
