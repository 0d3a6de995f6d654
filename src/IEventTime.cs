/*
 * Implemented by objects that advance their own state as time passes.
 */
using UnityEngine;

public interface IEventTime
{
		void TimePass ();
}
