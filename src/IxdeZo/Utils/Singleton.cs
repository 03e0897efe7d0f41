namespace IxdeZo.Utils
{
    /// <summary>
    /// The same singleton reached as IxdeZo.Utils.Singleton&lt;T&gt;: Instance is the one the global
    /// Singleton&lt;T&gt; holds, so both names give the same object.
    /// </summary>
    public class Singleton<T> : global::Singleton<T> where T : class
    {
        public static new T Instance
        {
            get { return global::Singleton<T>.Instance; }
        }
    }
}
