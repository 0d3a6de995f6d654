// Stand-in for TouchScript's gestures namespace: the game imports it but calls nothing from it (an empty namespace leaves no trace in the assembly, so it holds one unused internal class).
namespace TouchScript.Gestures { internal class Gesture { } }
