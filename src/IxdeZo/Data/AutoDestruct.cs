using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Destroys its GameObject LifeTime seconds after it is enabled (or after LifeTime is set).
    /// </summary>
    public class AutoDestruct : MonoBehaviour
    {
        [SerializeField]
        private float lifeTime = 1f;
        private float timer;

        public float LifeTime
        {
            get { return lifeTime; }
            set
            {
                lifeTime = value;
                timer = 0f;
            }
        }

        void OnEnable()
        {
            timer = 0f;
        }

        void Update()
        {
            timer += Time.deltaTime;
            if (timer >= lifeTime)
            {
                Destroy(gameObject);
            }
        }
    }
}
