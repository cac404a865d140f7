using System.Collections.Generic;

namespace VisualQualite.IDOMAINE
{
    public interface IFormat
    {
        //code PMSI + prise en charge
        IChampPMSI ChampPMSI { get; set; }
        /// <summary>
        /// The setter lets implementers' callers replace the whole list, not just edit it.
        /// </summary>
        List<IChampFormat> ChampFormat { get; set; }
    }
}
