namespace lorsaRen {
    /// <summary>
    /// The single named value is 1, so a default field of 0 is unnamed.
    /// </summary>
    public enum FFG7Specific {
        SpecificFFG7    =   1 // FFG-7 CLASS
    }
}
