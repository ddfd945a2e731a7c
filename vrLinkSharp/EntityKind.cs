namespace lorsaRen
{
    /// <summary>
    /// https://standards.ieee.org/standard/1278_1-2012.html, "Standard for Distributed Interactive Simulation—Application Protocols"
    /// SISO-REF-010-2019,  4.5.3
    /// </summary>
    public enum EntityKind
    {
        /// <summary>
        /// Values run from 0 to 9 without gaps. EntityKindOther is 0, so a default EntityKind field
        /// reads as Other rather than as a real kind.
        /// </summary>
        EntityKindOther         =   0,
        // '0'  Entity-Kind-Other,
        Platform                =   1,
        // '1' Platform,
        Munition                =   2,
        // '2' Munition,
        LifeForm                =   3,
        // '3' Life-Form,
        Environmental           =   4,
        // '4' Environmental,
        CulturalFeature         =   5,
        // '5' Cultural-Feature,
        Supply                  =   6,
        // '6' Supply,
        Radio                   =   7,
        // '7' Radio,
        Expendable              =   8,
        // '8' Expendable,
        Sensor                  =   9,
        // '9' Sensor
    }
}
