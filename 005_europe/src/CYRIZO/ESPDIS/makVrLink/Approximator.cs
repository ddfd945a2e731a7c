namespace lorsaRen
{
    public interface Approximator
    {
    }
}
