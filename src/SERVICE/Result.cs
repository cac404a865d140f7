namespace VisualQualite.SERVICE
{
    #region Résultats des tests qualité

    /// <summary>
    /// Ligne de résultat MCO
    /// </summary>
    public class ResultMCO
    {
        /// <summary>
        /// When filled by the service classes, this holds the 20 characters starting at index 5 of
        /// the stored signature, not the whole stored value.
        /// </summary>
        public string SignatureSTA { get; set; }
        public string TestQual { get; set; }
        public string NumIndexRSA { get; set; }
        public string NumRSS { get; set; }
        public string NumAdminSejour { get; set; }
    }

    /// <summary>
    /// Ligne de résultat SSR
    /// </summary>
    public class ResultSSR
    {
        public string SignatureSTA { get; set; }
        public string TestQual { get; set; }
        public string NumAdmin { get; set; }
        public string NumSemaine { get; set; }
    }

    /// <summary>
    /// Ligne de résultat PSY RPSA
    /// </summary>
    public class ResultPSYRpsa
    {
        public string SignatureSTA { get; set; }
        public string TestQual { get; set; }
        public string NumSejour { get; set; }
        public string NumAdminSejour { get; set; }
        public string Ipp { get; set; }
    }

    /// <summary>
    /// Ligne de résultat PSY R3A
    /// </summary>
    public class ResultPSYR3a
    {
        public string SignatureSTA { get; set; }
        public string NumOrdre { get; set; }
        public string TestQual { get; set; }
        public string ModeLegalSoins { get; set; }
        public string DateActe { get; set; }
        public string NatureActe { get; set; }
        public string LieuActe { get; set; }
        public string Ipp { get; set; }
    }

    /// <summary>
    /// Ligne de résultat HAD DGF
    /// </summary>
    public class ResultHAD_DGF
    {
        /// <summary>
        /// Columns match the DGF layout of the RESULT table that ResultSrvHAD builds. Also the base
        /// of ResultHAD_DGF_HPP.
        /// </summary>
        public string SignatureSTA { get; set; }
        public string TestQual { get; set; }
        public string NumSejourHAD { get; set; }
        public string NumSequentielSejour { get; set; }
        public string NumSequenceNormalise { get; set; }
        public string NumSousSequenceNormalise { get; set; }
    }

    /// <summary>
    /// Ligne de résultat HAD DGF avec le fichier HPP
    /// </summary>
    public class ResultHAD_DGF_HPP : ResultHAD_DGF
    {
        /// <summary>
        /// Read from RESULT. Filled only when the HPP table existed when EnregistrerHAD_DGF ran;
        /// otherwise the column was left NULL.
        /// </summary>
        public string NumAdminSejour { get; set; }
    }

    /// <summary>
    /// Ligne de résultat HAD OQN
    /// </summary>
    public class ResultHAD_OQN
    {
        public string SignatureSTA { get; set; }
        public string TestQual { get; set; }
        public string NumEntree { get; set; }
        public string NumFacture { get; set; }
        public string NumSequenceNormalise { get; set; }
        public string NumSousSequenceNormalise { get; set; }
    }

    #endregion
}
