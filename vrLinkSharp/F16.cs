/*
 * F-16 variant codes: zero for the basic model, three for F-16C.
 */
namespace lorsaRen {
    public enum F16 {
        BasicF16 = 0,
        F16C = 3
    }
}
