/*
 * Specific munition codes. Each enum is scoped to the country, domain and guidance named in its
 * title, such as US anti-air guided. The same number means different weapons in different enums: 2
 * is AMRAAM in the US anti-air guided enum but a 7.62 mm dummy training round in the US and USSR
 * anti-personnel unguided enums. A stored number identifies a weapon only together with its enum.
 * Codes within each enum are sparse, so casting an unlisted number leaves a value with no name.
 */
namespace lorsaRen {
    /// <summary>
    /// The listed values are not a dense range: 3, 4, 5, 7, 9, 10 and 14 have no member.
    /// </summary>
    public enum MunitionUSAntiAirGuided    {
        Sidewinder                  = 1,
        // '1' Munition-US-Anti-Air-AIM_9_Sidewinder_Missile,
        AMRAAM                      = 2,
        // '2' Munition-US-Anti-Air-AIM_120_AMRAAM_Missile,
        Hawk                        = 6,
        // '6' Munition-US-Anti-Air-MIM_23_Hawk_Missile,
        Phoenix                     = 8,
        // '8' Munition-US-Anti-Air-AIM_54_Phoenix_Missile,
        Roland                      = 11,
        // '11' Munition-US-Anti-Air-Roland_IIIA_SAM,
        SeaSparrow                  = 12,
        // '12' Munition-US-Anti-Air-RIM_7_Sea_Sparrow_Missile,
        Sparrow                     = 13,
        // '13' Munition-US-Anti-Air-RIM_7_Sparrow_Missile,
        Stinger                     = 15,
        // '15' Munition-US-Anti-Air-FIM_92_Stinger_AT4,
        Patriot                     = 16,
        // '16' Munition-US-Anti-Air-Patriot_Missle
    }
    public enum MunitionUSAntiArmorGuided    {
        BGM71TOW                    = 1,
        // '1' Munition-US-Anti-Armor-BGM_71_TOW_ATGM,
        Hellfire                    = 3,
        // '3' Munition-US-Anti-Armor-AGM_114_Hellfire_AGM,
        Maverick                    = 4
        // '4' Munition-US-Anti-Armor-AGM_65_Maverick
    }
    /// <summary>
    /// The Dt members are the dummy training rounds named in their comments, with the 25, 105 and
    /// 120 mm calibres at 3, 10 and 13.
    /// </summary>
    public enum MunitionUSAntiArmorUnguided    {
        Dt25mm                      = 3,
        // '3' Munition-US-Anti-Armor-Dummy_Training_Round_25mm,
        Dt105m                      = 10,
        // '10' Munition-US-Anti-Armor-Dummy_Training_Round_105mm
        Dt120mm                     =   13,
        // '13' Munition-US-Anti-Armor-Dummy_Training_Round_120mm

    }
    public enum MunitionUSAntiPersonnelUnguided    {
        Dt7_62mm                    =   2
        // '2' Munition-US-Anti-Personnel-Dummy_Training_Round_7_62mm
    }
    public enum MunitionUSAntiRadarGuided    {
        AGM88HARM                   =   1
        // '1' Munition-US-Anti-Radar-AGM_88_HARM_ARM

    }
    public enum MunitionUSAntiSubmarineGuided    {
        Mk48AntiSubmarine           =   2,
        // '2' Munition-US-Anti-Submarine,

    }
    public enum MunitionUSBattlefieldSupportGuided    {
        BGM109Tomahawk              =   6
        // '6' Munition-US-Battlefield-Support-BGM_109_Tomahawk
    }
    /// <summary>
    /// US unguided battlefield support codes by calibre: 20 mm is 1, 30 mm is 3, 105 mm is 10 and
    /// 120 mm is 11.
    /// </summary>
    public enum MunitionUSBattlefieldSupportUnguided    {
        Battlefield20mm             =   1,
        // '1' Munition-US-Battlefield-Support-20mm,
        Battlefield30mm             =   3,
        // '3' Munition-US-Battlefield-Support-30mm,
        Battlefield105mm            =   10,
        // '10' Munition-US-Battlefield-Support-105mm,
        Battlefield120mm            =   11
        // '11' Munition-US-Battlefield-Support-120mm
    }
    /// <summary>
    /// USSR anti-air guided codes range from 3 to 22. The SA-series entries fill 14 to 22, except
    /// 17.
    /// </summary>
    public enum MunitionUSSRAntiAirGuided    {
        AA3Anan                     =   3,
        // '3' Munition-US-SR-Anti-Air-AA-3-Anab-AAM,
        AA9Amos                     =   9,
        // '9' Munition-US-SR-Anti-Air-SA-9-amoeba-SAM,
        SA2Guideline                =   14,
        // '14' Munition-US-SR-Anti-Air-SA-2-Guideline,
        SA3Goa                      =   15,
        // '15' Munition-US-SR-Anti-Air-SA-3-Goa,
        SA4Ganef                    =   16,
        // '16' Munition-US-SR-Anti-Air-SA-4-Ganef,
        SA6Gainful                  =   18,
        // '18' Munition-US-SR-Anti-Air-SA-6-Gainful,
        SA7Grail                    =   19,
        // '19' Munition-US-SR-Anti-Air-SA-7-grail,
        SA8Gecko                    =   20,
        // '20' Munition-US-SR-Anti-Air-SA-8-gecko,
        SA9Gaskin                   =   21,
        // '21' Munition-US-SR-Anti-Air-SA-9-gaskin,
        SA10Grumble                 =   22
        // '22' Munition-US-SR-Anti-Air-SA-10-grumble

    }
    public enum MunitionUSSRAntiPersonnelUnguided    {
        Dt7_62mmUSSR                =   2
        // '2' Munition-US-SR-Anti-Personnel-Dummy_Training_Round_7_62mm
    }
    /// <summary>
    /// The UK 7.62 mm dummy round is 1 here, while the US and USSR ones are 2 in their enums.
    /// </summary>
    public enum MunitionUKAntiPersonnelUnguided    {
        Dt7_62mmUK                  =   1
        // '1' Munition-UK-Anti-Personnel-Dummy_Training_Round_7_62mm

    }
    /// <summary>
    /// UK 105 mm battlefield support is 3, unlike 10 for US 105 mm in its enum.
    /// </summary>
    public enum MunitionUKBattlefieldSupportUnguided    {
        Battlefield105mmUK          =   3
        // '3' Munition-UK-Battlefield-Support-105mm

    }
}
