namespace DIS
{
    public class SilentEntitySystem
    {
        public int size
        {
            get { throw new System.NotSupportedException("Linked away"); }
        }

    }
}
