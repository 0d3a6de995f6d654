/*
 * Declares LevelItem as a GUIPanel subclass with no members.
 */
using UnityEngine;

public class LevelItem : GUIPanel {
}
