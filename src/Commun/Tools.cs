/*
 * Declares the Champ enumeration with five members numbered explicitly 0 to 4.
 */
namespace VisualQualite.Commun
{
 public static class Tools
    {
        public enum Champ
        {
            MCO = 0,
            HAD = 1,
            PSY = 2,
            SSR = 3,
            SREA = 4
        }
    }
}
