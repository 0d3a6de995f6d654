/*
 * Receives a named event and reacts to the name alone.
 */
using UnityEngine;

public interface IEventListener
{
		void getEvent (string eventName);
}
