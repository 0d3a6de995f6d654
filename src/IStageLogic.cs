/*
 * Sets up a stage against a Sim and describes its mission.
 */
using UnityEngine;

public interface IStageLogic
{
		void init(Sim sim);
		string getMissionDescription();
}
