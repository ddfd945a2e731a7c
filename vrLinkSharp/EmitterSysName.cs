/*
 * Emitter system name enum holding only the zero value for other.
 */
namespace lorsaRen {
    public enum EmitterSysName    {
        EmitterSysOther                             =   0
        // '0' Emitter-Sys-Other
    }
}
