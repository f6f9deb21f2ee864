/*
 * Drives a seven-character cube picker: one texture-swapping coroutine, the per-frame shop text,
 * and purchase, browse and select actions for UI buttons. The array TextureAnim holds which
 * character is shown, with exactly one of its seven entries true. NextSkin and PreviousSkin move
 * that flag and save the index to PlayerPrefs "CharacterSelect". They then restart changeTexture,
 * which animates the chosen character's frames and rewrites Powers. Update reads the same flag
 * each frame to fill the shop labels. SelectSkin reads it to decide whether to confirm an owned
 * character or charge diamonds for a locked one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// A Shot object can carry this component too; Update then copies the Player's current texture onto
/// it every frame, so shots match whichever character is shown.
/// </summary>
public class TexAnimHandler : MonoBehaviour {

/// <summary>
/// Frame sets, one per character index as changeTexture uses them: 0 Robot, 1 EvilRobot, 2
/// EyeTexures, 3 SmileTexures, 4 Alein, 5 EvilSkull, 6 Zombie. Each array must hold at least as
/// many frames as its loop reads: 3, 5, 7, 2, 6, 2 and 2 respectively.
/// </summary>
public Texture2D[] EyeTexures;
public Texture2D[] SmileTexures;
public Texture2D[] Zombie;
public Texture2D[] EvilSkull;
public Texture2D[] Robot;
public Texture2D[] Alein;
public Texture2D[] RetardRobot;
public Texture2D[] EvilRobot;
/// <summary>
/// Starts as a copy of the static PlayerPower flags in Awake. Each animation loop then overwrites
/// it so only the shown character's slot is true.
/// </summary>
public bool[] Powers = new bool[7];
/// <summary>
/// True until changeTexture has done its one start-up pass of reading the saved index. After that,
/// each restart goes straight to the animation loops.
/// </summary>
bool StartTexture = true;
/// <summary>
/// Selection flags indexed 0–6. Every branch chain in this class assumes exactly one entry is true;
/// with none true, the chains match nothing and the loops in changeTexture all fall through.
/// </summary>
bool[] TextureAnim = new bool[7];

void Awake () {

	// The slot order here (Fire, Beam, Eye, Life, Ufo, SlowMo, Skull) is the same order that the
	// animation loops later use when they set one slot true.
	Powers [0] = PlayerPower.Fire;
	Powers [1] = PlayerPower.Beam;
	Powers [2] = PlayerPower.Eye;
	Powers [3] = PlayerPower.Life;
	Powers [4] = PlayerPower.Ufo;
	Powers [5] = PlayerPower.SlowMo;
	Powers [6] = PlayerPower.Skull;

	for (int i = 0; i < TextureAnim.Length; i++)
	{
		TextureAnim[i] = false;
	}

		// Index 0 is only a placeholder until the coroutine's first pass. That pass clears all
		// flags and sets the saved index instead.
		TextureAnim[0] = true;
		StartTexture = true;

		// Started by name so that NextSkin and PreviousSkin can stop it by the same string;
		// StopCoroutine with a string only stops coroutines that were started with that string.
		StartCoroutine("changeTexture");
	
}

	void Update () {
		
		// Runs on both the placed Shot and spawned copies. It does nothing when no object named
		// Player is active.
		if ((gameObject.name == "Shot" || gameObject.name == "Shot(Clone)") && GameObject.Find("Player") != null) {
			GetComponent<MeshRenderer> ().material.mainTexture = GameObject.Find ("Player").GetComponent<MeshRenderer> ().material.mainTexture;
		}

		// Bubble Text only exists in the shop screen, so this guard keeps the label updates from
		// running elsewhere. Branches are tested in the order 5, 4, 3, 2, 1, 0, 6. Because only
		// one flag is true, the order does not change the result.
		if (GameObject.Find ("Bubble Text") != null) {


			// Every locked branch follows one pattern: an ability label, then either the character
			// name with the lock hidden and the confirm label, or a price with the lock shown and
			// the buy label. Ownership is the PlayerPrefs key "Skin" plus the index.
			if (TextureAnim [5] == true) {

				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "特技：减速空间";

				if (PlayerPrefs.GetInt ("Skin5") == 1) {

					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "入侵者方块";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find ("Text").GetComponent<Text> ().text = "确定";


				} else {
					// The figure in this text must match the 200 that SelectSkin checks and
					// deducts for index 5. Likewise 150, 100, 50, 25 and 250 belong to indices 4,
					// 3, 2, 1 and 6.
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "需要200钻石";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find("Text").GetComponent<Text> ().text = "购买";
				}

			}


			else if (TextureAnim [4] == true) {

				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "特技：呼叫UFO";

				if (PlayerPrefs.GetInt ("Skin4") == 1) {

					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "外星方块";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find ("Text").GetComponent<Text> ().text = "确定";


				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "需要150钻";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find("Text").GetComponent<Text> ().text = "购买";
				}

			}


			else if (TextureAnim [3] == true) {

				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "特技：额外生命";

				if (PlayerPrefs.GetInt ("Skin3") == 1) {

					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "微笑方块";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find ("Text").GetComponent<Text> ().text = "确定";


				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "需要100钻";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find("Text").GetComponent<Text> ().text = "购买";
				}

			}


			else if (TextureAnim [2] == true) {

				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "特技：产生克隆";

				if (PlayerPrefs.GetInt ("Skin2") == 1) {

					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "眼睛方块";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find ("Text").GetComponent<Text> ().text = "确定";


				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "需要50钻石";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find("Text").GetComponent<Text> ().text = "购买";
				}

			}

			else if (TextureAnim [1] == true) {

				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "特技：射击光束";

				if (PlayerPrefs.GetInt ("Skin1") == 1) {

					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "邪恶方块";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find ("Text").GetComponent<Text> ().text = "确定";


				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "需要25钻石";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find("Text").GetComponent<Text> ().text = "购买";
				}

			}

			else if (TextureAnim [0] == true) {

				// Index 0 has no ownership key and no price, so it always shows as unlocked.
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "特技：射击克隆";

				GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "方块先生";
				GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (false);
				GameObject.Find ("TextName").transform.Find ("Change").transform.Find ("Text").GetComponent<Text> ().text = "确定";

			}

			else if (TextureAnim [6] == true) {

				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "特技：防护罩";
				// A missing "Skin6" key reads as 0, so a fresh install shows this character as
				// locked with its price.
				if (PlayerPrefs.GetInt ("Skin6") == 1) {

					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "僵尸方块";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find ("Text").GetComponent<Text> ().text = "确定";


				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "需要250钻石";
					GameObject.Find ("Cube Panel").transform.Find ("Buble").transform.Find ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.Find ("Change").transform.Find("Text").GetComponent<Text> ().text = "购买";
				}

			}

		}
	}

	/// <summary>
	/// Called by the confirm/buy button. An owned character is accepted directly. An unowned one is
	/// bought when "Diamonds" covers its price; otherwise the bubble's "Scale" animation plays and
	/// nothing is saved.
	/// </summary>
	public void SelectSkin(){

		if (TextureAnim [5] == true) {

			// Owned: fire the camera's "SkinsOff" and the panel's "Next" triggers, show Select,
			// hide Change and re-enable the Main Menu button. The purchase path below repeats this
			// same sequence.
			if (PlayerPrefs.GetInt ("Skin5") == 1) {

			GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
			GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
			GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
			GameObject.Find ("Change").gameObject.SetActive (false);
			GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;

				
			} else {

				// Example: with 230 diamonds, 230 >= 200 passes, Skin5 becomes 1 and Diamonds
				// becomes 30. With 180 the check fails and only the Scale trigger fires. The
				// ownership flag is written before the deduction, and both go to PlayerPrefs.
				if (PlayerPrefs.GetInt ("Diamonds") >= 200) {

					PlayerPrefs.SetInt ("Skin5", 1);

					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 200);

					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);	
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;



				} else {

				// Insufficient funds: the bubble animates as feedback, and both ownership and
				// diamonds stay unchanged.
				GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");

				}
			}

		}


		else if (TextureAnim [4] == true) {

			if (PlayerPrefs.GetInt ("Skin4") == 1) {

			GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
			GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
			GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
			GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("Change").gameObject.SetActive (false);

				
			} else {

				// Same purchase rule at price 150. For example, 150 diamonds is exactly enough and
				// leaves 0.
				if (PlayerPrefs.GetInt ("Diamonds") >= 150) {

					PlayerPrefs.SetInt ("Skin4", 1);

					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 150);

					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;



				} else {

				GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");

				}

			}
		}


		else if (TextureAnim [3] == true) {

			if (PlayerPrefs.GetInt ("Skin3") == 1) {

			GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
			GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
			GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
			GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("Change").gameObject.SetActive (false);

				
			} else {

				if (PlayerPrefs.GetInt ("Diamonds") >= 100) {

					PlayerPrefs.SetInt ("Skin3", 1);

					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 100);

					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;



				} else {

				GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");

				}

			}

		}

		else if (TextureAnim [2] == true) {

			if (PlayerPrefs.GetInt ("Skin2") == 1) {

			GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
			GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
			GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
			GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("Change").gameObject.SetActive (false);

				
			} else {

				// Price 50. Because the test is >=, a balance equal to the price is accepted.
				if (PlayerPrefs.GetInt ("Diamonds") >= 50) {

					PlayerPrefs.SetInt ("Skin2", 1);

					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 50);

					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;



				} else {

				GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");

				}

			}

		}

		else if (TextureAnim [1] == true) {

			if (PlayerPrefs.GetInt ("Skin1") == 1) {

			GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
			GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
			GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
			GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("Change").gameObject.SetActive (false);

				
			} else {

				if (PlayerPrefs.GetInt ("Diamonds") >= 25) {

					PlayerPrefs.SetInt ("Skin1", 1);

					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 25);

					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;



				} else {

				GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");

				}

			}

		}

		else if (TextureAnim [0] == true) {

		// Character 0 needs no purchase check, so selecting it always goes straight to the confirm
		// animation.
		GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
		GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
		GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
		GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
		GameObject.Find ("Change").gameObject.SetActive (false);

		}

		else if (TextureAnim [6] == true) {

			if (PlayerPrefs.GetInt ("Skin6") == 1) {

				GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
				GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
				GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
				GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				GameObject.Find ("Change").gameObject.SetActive (false);


			} else {

				// Price 250 is the highest of the six. For example, 249 diamonds fails and
				// triggers only the Scale animation.
				if (PlayerPrefs.GetInt ("Diamonds") >= 250) {

					PlayerPrefs.SetInt ("Skin6", 1);

					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 250);

					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.Find ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);	
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;



				} else {

					GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");

				}

			}

		}


	}

	/// <summary>
	/// Steps forward through 0→1→2→3→4→5→6→0, moving the one true flag. Only one branch can run,
	/// because each branch sets the next flag after its own test has already matched.
	/// </summary>
	public  void NextSkin(){

		if (TextureAnim [5] == true) {

		TextureAnim [6] = true;
			// Browsing alone saves the index, even for a character not yet owned, so the next
			// scene start opens on the last character viewed.
			PlayerPrefs.SetInt ("CharacterSelect", 6);
		TextureAnim [5] = false;
		
		}

		else if (TextureAnim [4] == true) {

		TextureAnim [5] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 5);
		TextureAnim [4] = false;

		}

		else if (TextureAnim [3] == true) {

		TextureAnim [4] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 4);
		TextureAnim [3] = false;

		}

		else if (TextureAnim [2] == true) {

		TextureAnim [3] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 3);
		TextureAnim [2] = false;

		}

		else if (TextureAnim [1] == true) {

		TextureAnim [2] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 2);
		TextureAnim [1] = false;

		}

		else if (TextureAnim [0] == true) {

		TextureAnim [1] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 1);
		TextureAnim [0] = false;
		
		}

		else if (TextureAnim [6] == true) {

		// Wraps from the last character back to the first.
		TextureAnim [0] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 0);
		TextureAnim [6] = false;
		}

		// A restart is needed because the coroutine sits inside the loop for the old index. If the
		// new index is lower, the old loop exits at its next check and falls through past the
		// earlier loops to the end. If it is higher, the remaining frames and waits of the old
		// pass finish first. Restarting jumps straight to the new loop.
		StopCoroutine ("changeTexture");
		StartCoroutine ("changeTexture");

	}

	/// <summary>
	/// Mirror of NextSkin: 6→5→4→3→2→1→0→6. It also saves the new index and restarts the animation.
	/// </summary>
	public  void PreviousSkin(){

		if (TextureAnim [5] == true) {

		TextureAnim [4] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 4);
		TextureAnim [5] = false;
		
		}

		else if (TextureAnim [0] == true) {

		// Wraps from the first character to the last.
		TextureAnim [6] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 6);
		TextureAnim [0] = false;
		
		}

		else if (TextureAnim [1] == true) {

		TextureAnim [0] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 0);
		TextureAnim [1] = false;

		}

		else if (TextureAnim [2] == true) {

		TextureAnim [1] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 1);
		TextureAnim [2] = false;

		}

		else if (TextureAnim [3] == true) {

		TextureAnim [2] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 2);
		TextureAnim [3] = false;

		}

		else if (TextureAnim [4] == true) {

		TextureAnim [3] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 3);
		TextureAnim [4] = false;

		}

		else if (TextureAnim [6] == true) {

		TextureAnim [5] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 5);
		TextureAnim [6] = false;

		}


		// Same restart as in NextSkin. Since StartTexture is already false, the new run skips the
		// PlayerPrefs read and animates the flag that was just set.
		StopCoroutine("changeTexture");
		StartCoroutine("changeTexture");


	}

	/// <summary>
	/// Two-stage coroutine. The first run applies the saved selection and hands off to a fresh
	/// instance. Each later run drops into the one while loop whose flag is true and keeps cycling
	/// frames until something stops it.
	/// </summary>
	IEnumerator changeTexture(){

		if (StartTexture == true) {

			for (int i = 0; i < TextureAnim.Length; i++)
			{
				TextureAnim[i] = false;
			}
			
			// A missing key reads as 0. The stored value must be 0–6, or this array write throws.
			TextureAnim[PlayerPrefs.GetInt("CharacterSelect")] = true;

			// After the short wait, a new instance is started and this one then ends. The new
			// instance sees StartTexture false and goes to the loops.
			yield return new WaitForSeconds (0.01f);
			StartTexture = false;
			StartCoroutine ("changeTexture");

		} else {

			// The loops are checked in index order 0 to 6, and only the one with a true flag is
			// entered. Each loop re-checks its flag only after a full frame cycle.
			while (TextureAnim[0])
			{

				// Ends with every slot false except 0. Setting slot 0 inside the loop is harmless,
				// since only the later clearing of slots 1–6 matters.
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i]=false;
					Powers[0]=true;
				}

				// One Robot cycle takes 0.6 + 0.8 + 0.8 = 2.2 s. The first frame appears only
				// after the initial 0.6 s wait.
				yield return new WaitForSeconds (0.6f);

				GetComponent<MeshRenderer>().material.mainTexture = Robot[0];

				yield return new WaitForSeconds (0.8f);

				GetComponent<MeshRenderer>().material.mainTexture = Robot[1];

				yield return new WaitForSeconds (0.8f);

				GetComponent<MeshRenderer>().material.mainTexture = Robot[2];

			}

			// Five EvilRobot frames at 0.13 s each make a 0.65 s cycle. This is the fastest
			// animation here.
			while (TextureAnim[1])
			{

				
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i]=false;
					Powers[1]=true;
				}

				yield return new WaitForSeconds (0.13f);

				GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[0];

				yield return new WaitForSeconds (0.13f);

				GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[1];

				yield return new WaitForSeconds (0.13f);

				GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[2];

				yield return new WaitForSeconds (0.13f);

				GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[3];

				yield return new WaitForSeconds (0.13f);

				GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[4];

			}

			// Seven EyeTexures frames at 0.3 s each make a 2.1 s cycle.
			while (TextureAnim[2])
			{

				
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i]=false;
					Powers[2]=true;
				}

				yield return new WaitForSeconds (0.3f);

				GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[0];

				yield return new WaitForSeconds (0.3f);

				GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[1];

				yield return new WaitForSeconds (0.3f);

				GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[2];

				yield return new WaitForSeconds (0.3f);

				GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[3];

				yield return new WaitForSeconds (0.3f);

				GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[4];

				yield return new WaitForSeconds (0.3f);

				GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[5];

				yield return new WaitForSeconds (0.3f);

				GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[6];

			}

			// Two SmileTexures frames at 0.4 s each alternate with a 0.8 s period.
			while (TextureAnim[3])
			{
				
				
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i]=false;
					Powers[3]=true;
				}

				yield return new WaitForSeconds (0.4f);

				GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[0];

				yield return new WaitForSeconds (0.4f);

				GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[1];

			}

			// One Alein cycle: 0.6 s before frame 0, five 0.23 s steps through frames 1–5, then
			// the 0.5 s hold. That is 2.25 s in total.
			while (TextureAnim[4])
			{
				
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i]=false;
					Powers[4]=true;
				}

				yield return new WaitForSeconds (0.6f);

				GetComponent<MeshRenderer>().material.mainTexture = Alein[0];

				yield return new WaitForSeconds (0.23f);

				GetComponent<MeshRenderer>().material.mainTexture = Alein[1];

				yield return new WaitForSeconds (0.23f);

				GetComponent<MeshRenderer>().material.mainTexture = Alein[2];

				yield return new WaitForSeconds (0.23f);

				GetComponent<MeshRenderer>().material.mainTexture = Alein[3];

				yield return new WaitForSeconds (0.23f);

				GetComponent<MeshRenderer>().material.mainTexture = Alein[4];

				yield return new WaitForSeconds (0.23f);

				GetComponent<MeshRenderer>().material.mainTexture = Alein[5];

				// The trailing pause holds the last frame before the cycle repeats; without it the
				// loop goes straight into the 0.6 s wait on the last frame anyway, so the hold
				// would become 0.5 s shorter.
				yield return new WaitForSeconds (0.5f);


			}


			// Two EvilSkull frames at 0.33 s each make a 0.66 s period.
			while (TextureAnim[5])
			{
				
				
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i]=false;
					Powers[5]=true;
				}

				yield return new WaitForSeconds (0.33f);

				GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[0];

				yield return new WaitForSeconds (0.33f);

				GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[1];


			}

			// Two Zombie frames at 1.2 s each make the slowest loop, a 2.4 s period.
			while (TextureAnim[6])
			{
				
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i]=false;
					Powers[6]=true;
				}

				yield return new WaitForSeconds (1.2f);

				GetComponent<MeshRenderer>().material.mainTexture = Zombie[0];

				yield return new WaitForSeconds (1.2f);

				GetComponent<MeshRenderer>().material.mainTexture = Zombie[1];

			}


		}
	}

}
