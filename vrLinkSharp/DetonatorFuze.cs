/*
 * Fuze codes grouped in thousands. Each fuze family takes a multiple of 1000, and variants add
 * hundreds; for example, contact 1000 splits into instant 1100 and delayed 1200.
 */
namespace lorsaRen {
    public enum DetonatorFuze    {
        /// <summary>
        /// Zero stands for any fuze not listed.
        /// </summary>
        Other                           =   0,
        // '0' Other,
        Contact                         =   1000,
        // '1000' Contact,
        ContactInstant                  =   1100,
        // '1100' Contact-Instant,
        ContactDelayed                  =   1200,
        // '1200' Contact-Delayed,
        Timed                           =   2000,
        // '2000' Timed,
        Proximity                       =   3000,
        // '3000' Proximity,
        Command                         =   4000,
        // '4000' Command,
        Altitude                        =   5000,
        // '5000' Altitude,
        Depth                           =   6000,
        // '6000' Depth,
        Acoustic                        =   7000,
        // '7000' Acoustic,

    }
}
