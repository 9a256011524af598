namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// The supported combined types in HMI
    /// </summary>
    public enum CombinedType : byte
    { 
        /// <summary>
        /// None combined type
        /// </summary>  
        None,
        /// <summary>
        /// The earthing switch is combined with the circuit breaker
        /// </summary>  
        Earth,
        /// <summary>
        /// The disconnector is combined with the circuit breaker
        /// </summary> 
        Isolator
    }
}
