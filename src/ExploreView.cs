/*
 * Declares ExploreView, a GUIPanel subclass with no members of its own.
 */
using UnityEngine;

public class ExploreView : GUIPanel {

}
