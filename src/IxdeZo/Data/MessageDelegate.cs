using System.Collections;

namespace IxdeZo.Data
{
    /// <summary>
    /// A MessageManager listener: the event key and its values ("oldValue", "newValue", ...).
    /// </summary>
    public delegate void MessageDelegate(string keyName, Hashtable hash);
}
