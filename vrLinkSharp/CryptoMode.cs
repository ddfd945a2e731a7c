/*
 * Crypto mode codes: zero for baseband and one for diphase.
 */
namespace lorsaRen {
    public enum CryptoMode {
        BASEBAND = 0,
        DIPHASE = 1
    }
}
