using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out the two scenes the way the game's editor does, with the names TexAnimHandler looks up.
/// The art is missing: every frame is a blank 1x1 placeholder named after its array and index.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The skin-selection screen; the returned handler is the cube "Player".
	/// </summary>
	public static TexAnimHandler SkinSelection () {
		PlayerLoop.Clear ();
		new GameObject ("Main Camera").AddComponent<Animator> ();
		var panel = new GameObject ("Cube Panel");
		panel.AddComponent<Animator> ();
		var buble = Child ("Buble", panel);
		buble.AddComponent<Animator> ();
		Child ("Lock", buble);
		new GameObject ("Bubble Text").AddComponent<Text> ();
		new GameObject ("PowerUpTxt").AddComponent<Text> ();
		var textName = new GameObject ("TextName");
		Child ("Text", Child ("Change", textName)).AddComponent<Text> ();
		Child ("Select", textName).SetActive (false);
		new GameObject ("Main Menu").AddComponent<Button> ().enabled = false;
		return Cube ("Player");
	}

	/// <summary>
	/// The game scene: the Player and one Shot, no selection UI.
	/// </summary>
	public static (TexAnimHandler player, TexAnimHandler shot) Game () {
		PlayerLoop.Clear ();
		return (Cube ("Player"), Cube ("Shot"));
	}

	/// <summary>
	/// A cube with its renderer and a TexAnimHandler holding the placeholder frames; the game's
	/// shots are spawned the same way under the name "Shot(Clone)".
	/// </summary>
	public static TexAnimHandler Cube (string name) {
		var cube = new GameObject (name);
		cube.AddComponent<MeshRenderer> ();
		var handler = cube.AddComponent<TexAnimHandler> ();
		handler.Robot = Frames ("Robot", 3);
		handler.EvilRobot = Frames ("EvilRobot", 5);
		handler.EyeTexures = Frames ("EyeTexures", 7);
		handler.SmileTexures = Frames ("SmileTexures", 2);
		handler.Alein = Frames ("Alein", 6);
		handler.EvilSkull = Frames ("EvilSkull", 2);
		handler.Zombie = Frames ("Zombie", 2);
		return handler;
	}

	static Texture2D[] Frames (string name, int count) =>
		Enumerable.Range (0, count).Select (i => new Texture2D (1, 1) { name = name + " " + i }).ToArray ();

	static GameObject Child (string name, GameObject parent) {
		var child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		return child;
	}
}
