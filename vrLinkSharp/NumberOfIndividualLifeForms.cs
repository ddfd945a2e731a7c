/*
 * Unit size codes from 101 for a fire team up to 109 for an army, one step per echelon. Values
 * below 101 have no name here.
 */
namespace lorsaRen {
    public enum NumberOfIndividualLifeForms    {
        FireTeam    =   101,
        // '101' Fire-Team,
        Squad       =   102,
        // '102' Squad,
        Platoon     =   103,
        // '103' Platoon,
        Company     =   104,
        // '104' Company,
        Battalion   =   105,
        // '105' Battalion,
        Regiment    =   106,
        // '106' Regiment,
        Division    =   107,
        // '107' Division,
        Corps       =   108,
        // '108' Corps,
        Army        =   109
        // '109' Army,
    }
}
