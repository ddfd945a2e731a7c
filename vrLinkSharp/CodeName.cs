/*
 * Code name enum holding only the zero value for other.
 */
namespace lorsaRen {
    public enum CodeName {
        OTHER = 0
    }
}
