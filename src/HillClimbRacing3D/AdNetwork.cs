/*
 * Abstract Unity ScriptableObject base for ad networks, holding the event receiver passed to Init.
 */
using UnityEngine;

namespace HillClimbRacing3D
{
    public abstract class AdNetwork : ScriptableObject
    {
        protected IAdNetworkEvents _events;

        public virtual void Init(IAdNetworkEvents events)
        {
            _events = events;
        }
    }
}
