namespace VisualQualite.IDOMAINE
{
 

    public interface IChampPMSI
    {
        // enum which contains pmsi types
        champPMSI Code { get; set; }
    }
    /// <summary>
    /// NON_DEF is the default value, so an unset Code reads as NON_DEF.
    /// </summary>
    public enum champPMSI
    {
        // not defined type
        NON_DEF,
        SSR
    }
}
