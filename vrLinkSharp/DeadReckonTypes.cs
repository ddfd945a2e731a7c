namespace lorsaRen
{
    /// <summary>
    /// From https://en.wikipedia.org/wiki/Dead_reckoning#Dead_reckoning_in_distributed_computer_simulation 
    /// and https://calhoun.nps.edu/bitstream/handle/10945/37611/optimizingdeadre00benc.pdf
    /// Also see enumeration 14 and section 12.1 in spec 1278
    /// </summary>
    public enum DeadReckonTypes {
        /// <summary>
        /// Values run from 0 to 9 without gaps. Other at 0 is what an uninitialised DeadReckonTypes
        /// field holds.
        /// </summary>
        Other       =   0,
        /// <summary>
        /// Any value of 2 or more selects one of the eight named algorithms. Both 0 and 1 fall
        /// outside that range, so a range test must exclude both.
        /// </summary>
        Static      =   1,
        /// <summary>
        /// FPW Forward Position Algorithm, R=True Position Vector, B=body orientation
        /// </summary>
        Fpw         =   2,
        /// <summary>
        /// RPW Rotating Position Vector Algorithm
        /// </summary>
        Rpw         =   3,
        /// <summary>
        /// RVW Rotating Velocity Vector Algorithm
        /// </summary>
        Rvw         =   4,
        /// <summary>
        /// FVW Forward Velocity Vector Algorithm
        /// </summary>
        Fvw         =   5,
        /// <summary>
        /// F=World orientation, P=Position vector, B=Euler angle of body
        /// </summary>
        Fpb         =   6,
        /// <summary>
        /// Rotated P with Vector/Euler Angle
        /// </summary>
        Rpb         =   7,
        /// <summary>
        /// R=Required Orientation?, V=Velocity Vector, B? Euler vector
        /// </summary>
        Rvb         =   8,
        /// <summary>
        /// Forward V with Angular
        /// </summary>
        Fvb         =   9
    }
}
