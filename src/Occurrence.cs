/// <summary>
/// An event name with an optional argument; the one-argument constructor leaves arg null.
/// </summary>
public class Occurrence
{
    public string name;
    public object arg;
    public Occurrence(string name,object arg) {
        this.name = name; 
        this.arg = arg;
    }
    public Occurrence(string name)
    {
        this.name = name;
    }
}
