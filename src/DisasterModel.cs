/*
 * Disaster description record: type, IDisaster action, name and description.
 */
using UnityEngine;

public class DisasterModel  {
	public DisasterModel.Type type;
	public IDisaster action;
	public string name;
	public string des;
	
	public enum Type
	{
		Fire,
		Wood,
		Dry,
	}
}
