/*
 * Checks TexAnimHandler on the scenes built by Scenes. Each test moves PlayerLoop forward by set
 * amounts of game time, then reads PlayerPrefs, worn texture names, label texts, child visibility
 * and the triggers each Animator has recorded. The constructor runs before each test and empties
 * PlayerPrefs. Each test then writes the prefs it needs, mostly before building its scene. The
 * helpers find objects by the names Scenes gives them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and PlayerPrefs are shared: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class TexAnimHandlerTests {

	const float Frame = 1 / 60f;

	public TexAnimHandlerTests () {
		// DeleteAll also rewrites the file, so values from earlier tests or runs are gone.
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Unlike the example's Worn, this returns null when no texture has been set.
	/// </summary>
	static string Worn (TexAnimHandler cube) => cube.GetComponent<MeshRenderer> ().material.mainTexture?.name;

	static string Label (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	/// <summary>
	/// Transform.Find reaches Change and its Text even while Change is hidden.
	/// </summary>
	static string ButtonLabel => GameObject.Find ("TextName").transform.Find ("Change").Find ("Text").GetComponent<Text> ().text;

	static bool Shown (string parent, string child) => GameObject.Find (parent).transform.Find (child).gameObject.activeSelf;

	static string Triggers (string name) => string.Join (",", GameObject.Find (name).GetComponent<Animator> ().Triggers);

	/// <summary>
	/// The state every buying or confirming test expects afterwards: Select shown, Change hidden
	/// and Main Menu enabled.
	/// </summary>
	static bool Left => Shown ("TextName", "Select") && !Shown ("TextName", "Change") && GameObject.Find ("Main Menu").GetComponent<Button> ().enabled;

	[Fact]
	public void StartRestoresTheSavedCharacterAndLoopsItsFrames () {
		PlayerPrefs.SetInt ("CharacterSelect", 4);
		var cube = Scenes.SkinSelection ();
		// 0.7 s is 42 frames; the next 0.2 s brings the total to 54 frames.
		PlayerLoop.Run (0.7f);
		Assert.Equal ("Alein 0", Worn (cube));
		PlayerLoop.Run (0.2f);
		Assert.Equal ("Alein 1", Worn (cube));
		Assert.Equal (new[] { false, false, false, false, true, false, false }, cube.Powers);
	}

	[Fact]
	public void ScreenShowsPriceAndLockUntilOwnedThenName () {
		PlayerPrefs.SetInt ("CharacterSelect", 3);
		Scenes.SkinSelection ();
		PlayerLoop.Run (Frame);
		Assert.Equal (("需要100钻", "特技：额外生命", true, "购买"), (Label ("Bubble Text"), Label ("PowerUpTxt"), Shown ("Buble", "Lock"), ButtonLabel));
		// Set after the scene is built; the screen reflects it one frame later.
		PlayerPrefs.SetInt ("Skin3", 1);
		PlayerLoop.Run (Frame);
		Assert.Equal (("微笑方块", false, "确定"), (Label ("Bubble Text"), Shown ("Buble", "Lock"), ButtonLabel));
	}

	[Fact]
	public void BrowsingWrapsBothWaysSavingTheIndex () {
		PlayerPrefs.SetInt ("CharacterSelect", 6);
		var cube = Scenes.SkinSelection ();
		PlayerLoop.Run (0.1f);
		// Index 6 wraps forward to 0, and at 438 index 0 wraps back to 6.
		cube.NextSkin ();
		Assert.Equal (0, PlayerPrefs.GetInt ("CharacterSelect"));
		PlayerLoop.Run (0.7f);
		Assert.Equal ("Robot 0", Worn (cube));
		cube.PreviousSkin ();
		Assert.Equal (6, PlayerPrefs.GetInt ("CharacterSelect"));
		// 1.3 s is 78 frames.
		PlayerLoop.Run (1.3f);
		Assert.Equal ("Zombie 0", Worn (cube));
	}

	[Fact]
	public void BuyingSpendsTheDiamondsSavesTheSkinAndLeaves () {
		// Buying character 5 leaves 230 − 200 = 30, so 199 at 471 is one short.
		PlayerPrefs.SetInt ("Diamonds", 230);
		PlayerPrefs.SetInt ("CharacterSelect", 5);
		var cube = Scenes.SkinSelection ();
		PlayerLoop.Run (Frame);
		cube.SelectSkin ();
		Assert.Equal ((30, 1), (PlayerPrefs.GetInt ("Diamonds"), PlayerPrefs.GetInt ("Skin5")));
		// No frame runs between the click and these checks, so the triggers were set during
		// SelectSkin itself.
		Assert.Equal (("SkinsOff", "Next", ""), (Triggers ("Main Camera"), Triggers ("Cube Panel"), Triggers ("Buble")));
		Assert.True (Left);
	}

	[Fact]
	public void ShotsWearThePlayersTextureEveryFrame () {
		var (player, _) = Scenes.Game ();
		PlayerLoop.Run (1f);
		// A shot fired now has shown none of its own frames yet: all it wears is copied.
		var shot = Scenes.Cube ("Shot(Clone)");
		// Each pass reads the player's texture before the frame, and the shot must wear that same
		// texture after it.
		for (int frame = 0; frame < 30; frame++) {
			var worn = Worn (player);
			PlayerLoop.Run (Frame);
			Assert.Equal (worn, Worn (shot));
		}
	}

	[Fact]
	public void TooFewDiamondsOnlyShakeTheBubble () {
		PlayerPrefs.SetInt ("Diamonds", 199);
		PlayerPrefs.SetInt ("CharacterSelect", 5);
		var cube = Scenes.SkinSelection ();
		PlayerLoop.Run (Frame);
		cube.SelectSkin ();
		PlayerLoop.Run (Frame);
		Assert.Equal ((199, 0), (PlayerPrefs.GetInt ("Diamonds"), PlayerPrefs.GetInt ("Skin5")));
		Assert.Equal (("", "", "Scale"), (Triggers ("Main Camera"), Triggers ("Cube Panel"), Triggers ("Buble")));
		Assert.Equal (("需要200钻石", true, "购买"), (Label ("Bubble Text"), Shown ("Buble", "Lock"), ButtonLabel));
		Assert.False (Shown ("TextName", "Select") || GameObject.Find ("Main Menu").GetComponent<Button> ().enabled);
	}

	[Fact]
	public void OwnedCharactersAndCharacterZeroAreConfirmedForFree () {
		PlayerPrefs.SetInt ("Diamonds", 500);
		PlayerPrefs.SetInt ("Skin4", 1);
		PlayerPrefs.SetInt ("CharacterSelect", 4);
		// SelectSkin runs with no frame advanced.
		Scenes.SkinSelection ().SelectSkin ();
		Assert.Equal (500, PlayerPrefs.GetInt ("Diamonds"));
		Assert.True (Left);

		// No Skin0 pref is ever set, yet character 0 is shown unlocked and confirmed at no cost.
		PlayerPrefs.SetInt ("CharacterSelect", 0);
		var cube = Scenes.SkinSelection ();
		PlayerLoop.Run (Frame);
		Assert.Equal (("方块先生", false, "确定"), (Label ("Bubble Text"), Shown ("Buble", "Lock"), ButtonLabel));
		cube.SelectSkin ();
		Assert.Equal ((500, "SkinsOff"), (PlayerPrefs.GetInt ("Diamonds"), Triggers ("Main Camera")));
		Assert.True (Left);
	}

	[Fact]
	public void SwitchingStopsTheOldCharactersFrames () {
		PlayerPrefs.SetInt ("CharacterSelect", 2);
		var cube = Scenes.SkinSelection ();
		PlayerLoop.Run (0.4f);
		AfterSwitchOnly (cube, cube.NextSkin, "SmileTexures");
		AfterSwitchOnly (cube, cube.PreviousSkin, "EyeTexures");
	}

	/// <summary>
	/// For 60 frames after the click, the cube may keep the frame it wore before or show one from
	/// the new array. A frame from any other array fails, with its name as the message.
	/// </summary>
	static void AfterSwitchOnly (TexAnimHandler cube, Action click, string frames) {
		var shown = Worn (cube);
		click ();
		for (int frame = 0; frame < 60; frame++) {
			PlayerLoop.Run (Frame);
			Assert.True (Worn (cube) == shown || Worn (cube).StartsWith (frames), Worn (cube));
		}
	}
}
