namespace lorsaRen;

using System;
using System.Collections.Generic;

/// <summary>
/// Generic state/attribute repository class.
/// </summary>
public class StateRepository
{
    // The data for this state repository
    protected Dictionary<string, object> myAttributes = new Dictionary<string, object>();

    /// <summary>
    /// Simple constructor that sets timeStamp to -1, presumably initializing it.
    /// </summary>
    public StateRepository()
    {
        // Stored as a double literal because the timeStamp getter unboxes with a double cast; an
        // int -1 would throw there.
        setAttribute("timeStamp", -1.0);
    }

    // Keyed access methods

    /// <summary>
    /// Get the attribute with a certain name.  Pair with setAttribute.
    /// </summary>
    /// <param name="name">Attribute name</param>
    /// <returns>Attribute with the given name</returns>
    public object getAttribute(string name)
    {
        // Throws KeyNotFoundException for an unknown name, so check hasAttribute first.
        return myAttributes[name];
    }

    /// <summary>
    /// Used to set the value of an attribute with a certain name.
    /// </summary>
    /// <param name="name">Attribute Name</param>
    /// <param name="val">Attribute Value</param>
    public void setAttribute(string name, object val)
    {
        // Adds or overwrites; a null name throws, but a null value is kept.
        myAttributes[name] = val;
    }

    /// <summary>
    /// Check if the repository has an attribute with a certain name
    /// </summary>
    /// <param name="name">Attribute Name</param>
    /// <returns>True if there is an attribute with this name, false otherwise</returns>
    public bool hasAttribute(string name)
    {
        return myAttributes.ContainsKey(name);
    }

    // Accessors

    /// <summary>
    /// The double timeStamp.  An attribute with name "timeStamp", and a value of type double
    /// </summary>
    public double timeStamp
    {
        // Throws InvalidCastException if "timeStamp" was set through setAttribute with a
        // non-double, such as an int.
        get { return (double)getAttribute("timeStamp"); }
        set { setAttribute("timeStamp", value); }
    }
}
