namespace Brimeto.Ssi
{
    /// <summary>
    /// Names one interface of a sensor; each kind of interface declares its own instance.
    /// </summary>
    public class InterfaceType
    {
        protected InterfaceType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
