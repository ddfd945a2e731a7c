/*
 * Zero marks a full state update and one a changed-data update.
 */
namespace lorsaRen {
    public enum EmissionPduType {
        StateUpdate     =   0,
        ChangeDataUpdate =  1
    }
}
