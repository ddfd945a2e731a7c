namespace lorsaRen {
    /// <summary>
    /// Holds a single value at 1, so 0 has no member.
    /// </summary>
    public enum CV59Specific {
        SpecificCV59 = 1 // CV-59 Forrestal
    }
}
