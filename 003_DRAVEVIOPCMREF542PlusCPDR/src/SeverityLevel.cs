/*
 * Three message levels with explicit values: Error 1, Warning 2, Info 3.
 */
namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    public enum SeverityLevel { Error=1,Warning=2,Info=3};
}
