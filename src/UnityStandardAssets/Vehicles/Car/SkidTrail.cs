using System.Collections;
using UnityEngine;


namespace UnityStandardAssets.Vehicles.Car
{
    public class SkidTrail : MonoBehaviour
    {
        [SerializeField] private float m_PersistTime; // The time that the skidmark will persist for.
        

        /// <summary>
        /// As a coroutine, this loop runs for the object's whole lifetime, once per frame.
        /// </summary>
        private IEnumerator Start()
        {
            while (true)
            {
            	
                yield return null;  // allows the wheel to detatch before particle system is disabled
                
                // A null grandparent means the trail has come off its wheel. The skidmark then
                // lingers m_PersistTime seconds.
                if (transform.parent.parent == null)
                {
                    Destroy(gameObject, m_PersistTime);
                }
            }
        }
    }
}
