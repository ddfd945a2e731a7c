namespace lorsaRen
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/Garibaldi_class_amphibious_assault_ship
    /// https://en.wikipedia.org/wiki/Wasp-class_landing_helicopter_assault_ship
    /// </summary>
    public enum LHASpecific {
        //LHA "Amphib" Domain Specific
        Tarawa          = 1,
        /// <summary>
        /// Values run from 1 to 5 with no zero member, so a default field is unnamed.
        /// </summary>
        Saipan          = 2,
        BelleauWood     = 3,
        Nassau          = 4,
        Peleliu         = 5 // historic
    }
}
