/*
 * Receives named events, either bare or with an argument array.
 */
using UnityEngine;

public interface IEvnetListener2
{
		void getEvent (string eventName);
		
		void getEvent (string eventName, object[] args);
}
