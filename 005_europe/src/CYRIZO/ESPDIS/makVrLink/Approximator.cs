namespace lorsaRen
{
    public partial interface Approximator
    {
    }
}
