/// <summary>
/// Lets a class draw its own immediate-mode GUI through OnGUI.
/// </summary>
public interface IGUI
{
		/*******
 * 一个类只能实现一次IGUI接口。
 * 
 ***/
		void OnGUI ();
}
