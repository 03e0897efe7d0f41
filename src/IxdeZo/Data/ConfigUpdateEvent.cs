/*
 * Relays configuration update notices, a name plus an untyped value, from InvokeUpdateStateChange
 * to every subscriber of OnUpdateStateChange; with no subscribers the call does nothing.
 */
namespace IxdeZo.Data
{
    public class ConfigUpdateEvent : Singleton<ConfigUpdateEvent>
    {

        public delegate void UpdateStateDelegate(string eName, object value);

        public event UpdateStateDelegate OnUpdateStateChange;

        public void InvokeUpdateStateChange(string eName, object value)
        {
            if (OnUpdateStateChange != null)
            {
                OnUpdateStateChange.Invoke(eName, value);
            }
        }
    }
}
