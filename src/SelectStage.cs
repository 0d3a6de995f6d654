using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the names of the cleared stages ("stage" + index) in a file. In the select scene it marks
/// each cleared stage's button by showing its "clear" sprite.
/// </summary>
public class SelectStage : MonoBehaviour {
	const string fileName = "stage.clear";

	public static void stageClear(string stageName) {
		List<string> cleared = load();
		if (!cleared.Contains(stageName)) {
			cleared.Add(stageName);
		}
		FileHandler.write(fileName, cleared.ToArray());
	}

	static List<string> load() {
		List<string> cleared = new List<string>();
		string[] saved = FileHandler.load(fileName, typeof(string[])) as string[];
		if (saved != null) {
			cleared.AddRange(saved);
		}
		return cleared;
	}

	void Start() {
		List<string> cleared = load();
		for (int i = 1; i < 16; i++) {
			StageButton button = GameObject.Find("stage" + i).GetComponent<StageButton>();
			if (cleared.Contains(button.getStageName())) {
				button.mappingPic("clear", "clear");
			}
		}
	}
}
