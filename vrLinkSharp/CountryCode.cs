namespace lorsaRen {
    /// <summary>
    /// SISO-REF-010-2019, Sec 4.6.3, list the Country ID and Entity Kind, to home in on one specific entity type.
    /// </summary>
    public enum CountryCode {
        /// <summary>
        /// Values are sparse and only a few countries are named. Other codes still cast to
        /// CountryCode, but ToString prints them as bare numbers.
        /// </summary>
        CountryCodeOther                            =   0,
        // '0'  CountryCode-Other,
        France                                      =   71,
        // '71' France,
        Iraq                                        =   102,
        // '102' Iraq,
        UnionOfSovietSocialistRepublics             =   222,
        // '222' Union-of-Soviet-Socialist-Republics,
        UnitedKingdom                               =   224,
        // '224' United-Kingdom,
        UnitedStates                                =   225
        // '225' United-States
    }
}
