/*
 * Drives the skin-selection screen or, given the argument game, the game scene from console
 * commands, and prints the scene's state as text after each one. Main builds the scene through
 * Scenes and runs one frame before the first print. It then reads lines until the input ends,
 * moving the shared PlayerLoop forward for each handled command. Print finds every object by the
 * names Scenes gives them, so those names must match. It also empties the animators' trigger
 * lists, so each report shows only the triggers set since the previous one.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start. Lays out the skin-selection screen (or, with the argument "game", the game scene),
/// then reads commands a line at a time: the buttons next, previous and select, and wait SECONDS.
/// A click takes one frame; after each command the screen is printed as text.
/// </summary>
public static class Program {

	/// <summary>
	/// PlayerLoop.Run rounds seconds times 60, so this value advances exactly one frame: 1/60 × 60
	/// = 1.
	/// </summary>
	const float Frame = 1 / 60f;

	public static void Main (string[] args) {
		// With no arguments FirstOrDefault gives null, so no argument, or any argument other than
		// game, opens the selection screen.
		bool game = args.FirstOrDefault () == "game";
		// shot stays null on the selection screen, and Print uses that null to choose which report
		// to write.
		TexAnimHandler player, shot = null;
		if (game) {
			(player, shot) = Scenes.Game ();
		} else {
			player = Scenes.SkinSelection ();
		}
		PlayerLoop.Run (Frame);
		Print (player, shot);

		for (string line; (line = Console.ReadLine ()) != null;) {
			// Repeated spaces yield no empty words; a blank line gives an empty array, whose null
			// first word falls through to default.
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.FirstOrDefault ()) {
			// A failed guard drops through to default, so wait with no number or a bad one prints
			// the usage. Invariant culture reads 0.5 with a dot in any locale; wait 0.5 runs 30
			// frames.
			case "wait" when words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
				PlayerLoop.Run (seconds);
				break;
			// In the game scene these guards fail, so button commands print the usage.
			case "next" when !game:
				player.NextSkin ();
				PlayerLoop.Run (Frame);
				break;
			case "previous" when !game:
				player.PreviousSkin ();
				PlayerLoop.Run (Frame);
				break;
			case "select" when !game:
				// The Change button can be clicked only while it is shown.
				if (GameObject.Find ("Change") == null) {
					Console.WriteLine ("(the Change button is hidden)");
				} else {
					player.SelectSkin ();
					PlayerLoop.Run (Frame);
				}
				break;
			default:
				Console.WriteLine (game ? "commands: wait SECONDS" : "commands: next, previous, select, wait SECONDS");
				// Usage lines are not followed by a state report.
				continue;
			}
			Print (player, shot);
		}
	}

	static void Print (TexAnimHandler player, TexAnimHandler shot) {
		if (shot != null) {
			// Lists the indexes of the powers that are on, for example 4 when only Powers[4] is
			// true.
			var powers = string.Join (",", Enumerable.Range (0, player.Powers.Length).Where (i => player.Powers [i]));
			Console.WriteLine ($"Player: {Worn (player)} | Shot: {Worn (shot)} | Powers: {powers}");
			return;
		}
		var textName = GameObject.Find ("TextName").transform;
		var buble = GameObject.Find ("Cube Panel").transform.Find ("Buble");
		// Change is reached through Transform.Find, so its label is still printed while the button
		// is hidden.
		Console.WriteLine ($"Bubble Text: {Label ("Bubble Text")} | PowerUpTxt: {Label ("PowerUpTxt")} | Change: {textName.Find ("Change").Find ("Text").GetComponent<Text> ().text}");
		// Lock and Select are reached with Transform.Find because it also returns inactive
		// children, whereas GameObject.Find would return null for a hidden one.
		Console.WriteLine ($"Lock: {Shown (buble.Find ("Lock"))} | Select: {Shown (textName.Find ("Select"))} | Main Menu: {(GameObject.Find ("Main Menu").GetComponent<Button> ().enabled ? "enabled" : "disabled")}");
		// GameObject.Find finds these only while they and their parents are active; a hidden one
		// would make GetComponent throw.
		var animators = new[] { "Main Camera", "Cube Panel", "Buble" }.Select (name => GameObject.Find (name).GetComponent<Animator> ()).ToList ();
		var triggers = animators.SelectMany (animator => animator.Triggers.Select (trigger => $"{trigger} on {animator.gameObject.name}")).ToList ();
		Console.WriteLine ($"Triggers: {(triggers.Count == 0 ? "none" : string.Join (", ", triggers))}");
		// Clearing after printing keeps triggers from repeating in the next report.
		animators.ForEach (animator => animator.Triggers.Clear ());
		Console.WriteLine ($"Cube: {Worn (player)} | Diamonds: {PlayerPrefs.GetInt ("Diamonds")}");
		Console.WriteLine ();
	}

	static string Label (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	static string Shown (Transform part) => part.gameObject.activeSelf ? "shown" : "hidden";

	/// <summary>
	/// Before any texture has been set, mainTexture is null and the report shows none.
	/// </summary>
	static string Worn (TexAnimHandler cube) => cube.GetComponent<MeshRenderer> ().material.mainTexture?.name ?? "none";
}
