/*
 * Designator code enum holding only the zero value for other.
 */
namespace lorsaRen {
    public enum DesignatorCode {
        OTHER = 0
    }
}
