/*
 * Broadcasts loading progress, a fraction plus a load name, to OnLoadProgress subscribers.
 * GameManager reports the main scene load under the name "Main". With no subscribers the call does
 * nothing.
 */
namespace IxdeZo.Data
{
    public class LoadProgressEvent : Singleton<LoadProgressEvent>
    {
        public delegate void LoadProgressDelegate(float progress, string loadName);

        public event LoadProgressDelegate OnLoadProgress;

        public void InvokeLoadProgressChange(float progress, string loadName)
        {
            if (OnLoadProgress != null)
            {
                OnLoadProgress.Invoke(progress, loadName);
            }
        }
    }
}
