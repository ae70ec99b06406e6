using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    /// <summary>
    /// A very simple script to forward a collision on to another object
    /// </summary>
    public class FireCollisionForwardScript : MonoBehaviour
    {
        
        /// <summary>
        /// Collision handler
        /// </summary>
        public ICollisionHandler CollisionHandler;
        
        // OnCollisionEnter is called by unity
        public void OnCollisionEnter(Collision col)
        {
            
            // Forwards every collision, with this object as the source. CollisionHandler must be
            // assigned before any collision happens.
            CollisionHandler.HandleCollision(gameObject, col);
        }
    }
}
