/*
 * Relays this object's trigger-entry and became-invisible messages to another GameObject through
 * SendMessage, which does not fail when that object has no receiving method.
 */
using UnityEngine;

    public class OntriggerEnterEL:MonoBehaviour
    {
        private GameObject listener;
        public OntriggerEnterEL()
        {}
        public void setListener(GameObject listener) {
            this.listener = listener;
        }
        void OnTriggerEnter(Collider other)
        {
            // setListener must be called first, because listener starts out null.
            this.listener.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
        }
        void OnBecameInvisible()
        {
            this.listener.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
        }
    }
