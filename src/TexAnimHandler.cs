/*
 * Drives a seven-entry character picker on a mesh: a coroutine cycles the selected entry's texture
 * frames, while button handlers step the selection, persist it, and buy or confirm locked entries
 * with a stored diamond balance. The one-hot TextureAnim array is the shared state. NextSkin and
 * PreviousSkin rewrite it and restart the coroutine, which reads it to choose a frame loop. Update
 * reads it every frame to refresh the menu labels and lock icon, and SelectSkin reads it to decide
 * what to charge. Ownership flags ("Skin1" to "Skin6"), the balance ("Diamonds") and the selection
 * ("CharacterSelect") all live in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using System;

/// <summary>
/// Attached to the menu cube and to shot objects; the menu-label code in Update runs only where an
/// object named "Bubble Text" exists.
/// </summary>
public class TexAnimHandler : MonoBehaviour {

	/// <summary>
	/// Seeded from the PlayerPower statics in Awake, then overwritten by changeTexture so that only
	/// the entry of the running frame loop is true. It is a local copy; nothing here writes it back
	/// to PlayerPower.
	/// </summary>
	public bool[] Powers = new bool[7];

	/// <summary>
	/// Frame sets per selection index: 0 Robot (3 frames), 1 EvilRobot (5), 2 EyeTexures (7), 3
	/// SmileTexures (2), 4 Alein (6), 5 EvilSkull (2), 6 Zombie (2). Each array needs at least that
	/// many elements, or the loop for that index throws when it reaches the missing frame.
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
	/// True only for the first coroutine pass, which loads the saved selection before any frame
	/// loop runs.
	/// </summary>
	private bool StartTexture = true;
	/// <summary>
	/// Exactly one entry is true at a time, and its index is the selected character; every if/else
	/// chain in this class relies on that.
	/// </summary>
	private bool[] TextureAnim = new bool[7];

	/// <summary>
	/// Defaults the selection to index 0 and then starts the coroutine, which replaces it with the
	/// saved "CharacterSelect" value.
	/// </summary>
	void Awake () {

		Powers [0] = PlayerPower.Fire;
		Powers [1] = PlayerPower.Beam;
		Powers [2] = PlayerPower.Eye;
		Powers [3] = PlayerPower.Life;
		Powers [4] = PlayerPower.Ufo;
		Powers [5] = PlayerPower.SlowMo;
		Powers [6] = PlayerPower.Skull;

		// Clears all flags before setting one, keeping the one-hot rule even if the array held
		// stale values.
		for (int i = 0; i < TextureAnim.Length; i++) { TextureAnim [i] = false;
		};
		TextureAnim [0] = true;
		StartTexture = true;
		// Started by name so that the by-name StopCoroutine calls in NextSkin and PreviousSkin can
		// stop it.
		StartCoroutine ("changeTexture");
	}

	/// <summary>
	/// Looks objects up by name every frame. Any renamed object in the scene makes Find return null
	/// and the chained calls throw.
	/// </summary>
	void Update () {
		// Shot objects mirror whatever texture the Player currently shows, so the current
		// animation frame carries over to them.
		if ((this.gameObject.name == "Shot" || this.gameObject.name == "Shot(Clone)") && GameObject.Find ("Player") != null) {
			GetComponent<MeshRenderer> ().material.mainTexture = GameObject.Find ("Player").GetComponent<MeshRenderer> ().material.mainTexture;
		}

		// The chain tests indices in the order 5, 4, 3, 2, 1, 0, 6. Because only one flag is true,
		// the order does not change the result.
		if (GameObject.Find ("Bubble Text") != null) {
			// For each locked index the label shows the same price that SelectSkin charges (250,
			// 500, 1000, 1500, 2000, 2500 for indices 1 to 6), and the lock icon and button text
			// switch on the "SkinN" flag.
			if (TextureAnim [5] == true) {
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "技能：慢动作";
				if (PlayerPrefs.GetInt ("Skin5") == 1) {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "入侵者";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "选择";
				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "2000钻石解锁";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "解锁角色";
				}
			} else if (TextureAnim [4] == true) {
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "技能：呼叫飞碟";
				if (PlayerPrefs.GetInt ("Skin4") == 1) {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "外星先生";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "选择";
				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "1500钻石解锁";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "解锁角色";
				}
			} else if (TextureAnim [3] == true) {
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "技能：额外寿命";
				if (PlayerPrefs.GetInt ("Skin3") == 1) {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "大嘴先生";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "选择";
				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "1000钻石解锁";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "解锁角色";
				}
			} else if (TextureAnim [2] == true) {
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "技能：眼睛分身";
				if (PlayerPrefs.GetInt ("Skin2") == 1) {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "眼睛先生";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "选择";
				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "500钻石解锁";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "解锁角色";
				}
			} else if (TextureAnim [1] == true) {
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "技能：射击闪电";
				if (PlayerPrefs.GetInt ("Skin1") == 1) {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "闪电先生";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (false);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "选择";
				} else {
					GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "250钻石解锁";
					GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (true);
					GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "解锁角色";
				}
			} else if (TextureAnim [0] == true) {
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "技能：本体分身";
				GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "方块先生";
				GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (false);
				GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "选择";
			} else if (TextureAnim [6] == true) {
				GameObject.Find ("PowerUpTxt").GetComponent<Text> ().text = "技能：使用防护罩";
                if (PlayerPrefs.GetInt("Skin6") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "僵尸";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
				    GameObject.Find ("Bubble Text").GetComponent<Text> ().text = "2500钻石解锁";
				    GameObject.Find ("Cube Panel").transform.FindChild ("Buble").transform.FindChild ("Lock").gameObject.SetActive (true);
				    GameObject.Find ("TextName").transform.FindChild ("Change").transform.FindChild ("Text").GetComponent<Text> ().text = "解锁角色";
                }
			}
		}
	}
	
	/// <summary>
	/// Confirms the shown entry. If it is owned, or it can be bought now, the method plays the exit
	/// animations, shows "Select", hides "Change" and re-enables the main menu button; otherwise it
	/// only pulses the "Buble" animator. It does not write "CharacterSelect", because browsing
	/// already stored it.
	/// </summary>
	public void SelectSkin()
	{

		if (TextureAnim [5] == true) {
			if (PlayerPrefs.GetInt ("Skin5") == 1) {
				GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
				GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
				GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
				GameObject.Find ("Change").gameObject.SetActive (false);
				GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
			} else {
				// Buying needs at least the full price: with 2000 diamonds this succeeds and
				// leaves 0, and with 1999 it fails and only the "Scale" trigger fires. The
				// ownership flag is set before the balance is reduced.
				if (PlayerPrefs.GetInt ("Diamonds") >= 2000) {
					PlayerPrefs.SetInt ("Skin5", 1);
					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 2000);
					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				} else {
					GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");
				}
			}

		} else if (TextureAnim [4] == true) {
			if (PlayerPrefs.GetInt ("Skin4") == 1) {
				GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
				GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
				GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
				GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				GameObject.Find ("Change").gameObject.SetActive (false);
			} else {
				if (PlayerPrefs.GetInt ("Diamonds") >= 1500) {
					PlayerPrefs.SetInt ("Skin4", 1);
					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 1500);
					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				} else {
					GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");
				}
			}

		} else if (TextureAnim [3] == true) {
			if (PlayerPrefs.GetInt ("Skin3") == 1) {
				GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
				GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
				GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
				GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				GameObject.Find ("Change").gameObject.SetActive (false);
			} else {
				if (PlayerPrefs.GetInt ("Diamonds") >= 1000) {
					PlayerPrefs.SetInt ("Skin3", 1);
					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 1000);
					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				} else {
					GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");
				}
			}
		} else if (TextureAnim [2] == true) {
			if (PlayerPrefs.GetInt ("Skin2") == 1) {
				GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
				GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
				GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
				GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				GameObject.Find ("Change").gameObject.SetActive (false);
			} else {
				if (PlayerPrefs.GetInt ("Diamonds") >= 500) {
					PlayerPrefs.SetInt ("Skin2", 1);
					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 500);
					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				} else {
					GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");
				}
			}
		} else if (TextureAnim [1] == true) {
			if (PlayerPrefs.GetInt ("Skin1") == 1) {
				GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
				GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
				GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
				GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				GameObject.Find ("Change").gameObject.SetActive (false);
			} else {
				if (PlayerPrefs.GetInt ("Diamonds") >= 250) {
					PlayerPrefs.SetInt ("Skin1", 1);
					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 250);
					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				} else {
					GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");
				}
			}
		} else if (TextureAnim [0] == true) {
			// Index 0 costs nothing and needs no ownership check.
			GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
			GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
			GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
			GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("Change").gameObject.SetActive (false);
		} else if (TextureAnim [6] == true) {
			if (PlayerPrefs.GetInt ("Skin6") == 1) {
				GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
				GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
				GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
				GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				GameObject.Find ("Change").gameObject.SetActive (false);
			} else {
				if (PlayerPrefs.GetInt ("Diamonds") >= 2500) {
					PlayerPrefs.SetInt ("Skin6", 1);
					PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") - 2500);
					GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("SkinsOff");
					GameObject.Find ("Cube Panel").GetComponent<Animator> ().SetTrigger ("Next");
					GameObject.Find ("TextName").transform.FindChild ("Select").gameObject.SetActive (true);
					GameObject.Find ("Change").gameObject.SetActive (false);
					GameObject.Find ("Main Menu").GetComponent<Button> ().enabled = true;
				} else {
					GameObject.Find ("Buble").GetComponent<Animator> ().SetTrigger ("Scale");
				}
			}
		}
	}

	/// <summary>
	/// Advances the selection 0→1→…→6→0 and saves the new index right away, whether or not that
	/// entry is owned.
	/// </summary>
	public void NextSkin () {
		if (TextureAnim [5] == true) {
			TextureAnim [6] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 6);
			TextureAnim [5] = false;
		} else if (TextureAnim [4] == true) {
			TextureAnim [5] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 5);
			TextureAnim [4] = false;
		} else if (TextureAnim [3] == true) {
			TextureAnim [4] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 4);
			TextureAnim [3] = false;
		} else if (TextureAnim [2] == true) {
			TextureAnim [3] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 3);
			TextureAnim [2] = false;
		} else if (TextureAnim [1] == true) {
			TextureAnim [2] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 2);
			TextureAnim [1] = false;
		} else if (TextureAnim [0] == true) {
			TextureAnim [1] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 1);
			TextureAnim [0] = false;
		} else if (TextureAnim [6] == true) {
			TextureAnim [0] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 0);
			TextureAnim [6]= false;
		}

		// The restart is required. A running coroutine only checks the while loops that come after
		// its current one, so changing the flag without restarting would leave later steps, such
		// as 6→0, without any animation.
		StopCoroutine ("changeTexture");
		StartCoroutine ("changeTexture");

	}

	/// <summary>
	/// The reverse cycle of NextSkin (0→6, 6→5, …, 1→0), saving the new index each time.
	/// </summary>
	public void PreviousSkin () {
		if (TextureAnim [5] == true) {
			TextureAnim [4] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 4);
			TextureAnim [5] = false;
		} else if (TextureAnim [0] == true) {
			TextureAnim [6] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 6);
			TextureAnim [0] = false;
		} else if (TextureAnim [1] == true) {
			TextureAnim [0] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 0);
			TextureAnim [1] = false;
		} else if (TextureAnim [2] == true) {
			TextureAnim [1] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 1);
			TextureAnim [2] = false;
		} else if (TextureAnim [3] == true) {
			TextureAnim [2] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 2);
			TextureAnim [3] = false;
		}  else if (TextureAnim [4] == true) {
			TextureAnim [3] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 3);
			TextureAnim [4] = false;
		} else if (TextureAnim [6] == true) {
			TextureAnim [5] = true;
			PlayerPrefs.SetInt ("CharacterSelect", 5);
			TextureAnim [6] = false;
		}

		// Restarts for the same reason as in NextSkin. For example, going from 5 to 4, the old
		// coroutine would leave loop 5, find only loop 6 after it, and stop, so no frames would
		// play for index 4.
		StopCoroutine ("changeTexture");
		StartCoroutine ("changeTexture");
	}

	/// <summary>
	/// Runs in two passes. The first pass loads the saved selection and starts a second instance.
	/// That instance skips to the frame loops, and only the loop for the true flag runs. Each loop
	/// repeats until its flag is cleared; the new texture first appears after that loop's initial
	/// wait, so the old one stays visible until then.
	/// </summary>
	IEnumerator changeTexture () {
		if (StartTexture == true) {
			for (int i = 0; i < TextureAnim.Length; i++) { TextureAnim [i] = false;
			};
			// "CharacterSelect" must be in 0 to 6, or this index throws. A missing key reads as 0.
			TextureAnim [PlayerPrefs.GetInt ("CharacterSelect")] = true;
			// The short wait lets Awake finish before the next instance starts. StartTexture is
			// cleared first so that instance takes the else branch.
			yield return new WaitForSeconds (0.01f);
			StartTexture = false;
			StartCoroutine ("changeTexture");

		} else {

			// Frame cycle for index 0: 0.6 s, then 0.8 s, then 0.8 s, which is 2.2 s per loop.
			while (TextureAnim [0] == true) {
				// Setting Powers[0] inside the clearing loop still leaves only entry 0 true: every
				// index is cleared in turn and entry 0 is set again on each pass.
				for (int i = 0; i < Powers.Length; i++) { Powers [i] = false;
					Powers [0] = true;
				};
			
				yield return new WaitForSeconds (0.6f);
				GetComponent<MeshRenderer> ().material.mainTexture = Robot [0];

				yield return new WaitForSeconds (0.8f);
				GetComponent<MeshRenderer> ().material.mainTexture = Robot [1];

				yield return new WaitForSeconds (0.8f);
				GetComponent<MeshRenderer> ().material.mainTexture = Robot [2];
			}

			while (TextureAnim [1] == true) {
				for (int i = 0; i < Powers.Length; i++) { Powers [i] = false;
					Powers [1] = true;
				};
			
				// Fastest cycle: five frames at 0.13 s each, 0.65 s per loop.
				yield return new WaitForSeconds (0.13f);
				GetComponent<MeshRenderer> ().material.mainTexture = EvilRobot [0];

				yield return new WaitForSeconds (0.13f);
				GetComponent<MeshRenderer> ().material.mainTexture = EvilRobot [1];

				yield return new WaitForSeconds (0.13f);
				GetComponent<MeshRenderer> ().material.mainTexture = EvilRobot [2];

				yield return new WaitForSeconds (0.13f);
				GetComponent<MeshRenderer> ().material.mainTexture = EvilRobot [3];

				yield return new WaitForSeconds (0.13f);
				GetComponent<MeshRenderer> ().material.mainTexture = EvilRobot [4];
			}

			while (TextureAnim [2] == true) {
				for (int i = 0; i < Powers.Length; i++) { Powers [i] = false;
					Powers [2] = true;
				};
			
				yield return new WaitForSeconds (0.3f);
				GetComponent<MeshRenderer> ().material.mainTexture = EyeTexures [0];

				yield return new WaitForSeconds (0.3f);
				GetComponent<MeshRenderer> ().material.mainTexture = EyeTexures [1];

				yield return new WaitForSeconds (0.3f);
				GetComponent<MeshRenderer> ().material.mainTexture = EyeTexures [2];

				yield return new WaitForSeconds (0.3f);
				GetComponent<MeshRenderer> ().material.mainTexture = EyeTexures [3];

				yield return new WaitForSeconds (0.3f);
				GetComponent<MeshRenderer> ().material.mainTexture = EyeTexures [4];

				yield return new WaitForSeconds (0.3f);
				GetComponent<MeshRenderer> ().material.mainTexture = EyeTexures [5];

				yield return new WaitForSeconds (0.3f);
				GetComponent<MeshRenderer> ().material.mainTexture = EyeTexures [6];
			}

			while (TextureAnim [3] == true) {
				for (int i = 0; i < Powers.Length; i++) { Powers [i] = false;
					Powers [3] = true;
				};
			
				yield return new WaitForSeconds (0.4f);
				GetComponent<MeshRenderer> ().material.mainTexture = SmileTexures [0];

				yield return new WaitForSeconds (0.4f);
				GetComponent<MeshRenderer> ().material.mainTexture = SmileTexures [1];
			}

			// The Alein loop holds its last frame for an extra 0.5 s at the end, so one loop takes
			// 0.6 + 5 × 0.23 + 0.5 = 2.25 s.
			while (TextureAnim [4] == true) {
				for (int i = 0; i < Powers.Length; i++) { Powers [i] = false;
					Powers [4] = true;
				}

				yield return new WaitForSeconds (0.6f);
				GetComponent<MeshRenderer> ().material.mainTexture = Alein [0];

				yield return new WaitForSeconds (0.23f);
				GetComponent<MeshRenderer> ().material.mainTexture = Alein [1];

				yield return new WaitForSeconds (0.23f);
				GetComponent<MeshRenderer> ().material.mainTexture = Alein [2];

				yield return new WaitForSeconds (0.23f);
				GetComponent<MeshRenderer> ().material.mainTexture = Alein [3];

				yield return new WaitForSeconds (0.23f);
				GetComponent<MeshRenderer> ().material.mainTexture = Alein [4];

				yield return new WaitForSeconds (0.23f);
				GetComponent<MeshRenderer> ().material.mainTexture = Alein [5];

				yield return new WaitForSeconds (0.5f);
			}

			while (TextureAnim [5] == true) {
				for (int i = 0; i < Powers.Length; i++) { Powers [i] = false;
					Powers [5] = true;
				};
			
				yield return new WaitForSeconds (0.33f);
				GetComponent<MeshRenderer> ().material.mainTexture = EvilSkull [0];

				yield return new WaitForSeconds (0.33f);
				GetComponent<MeshRenderer> ().material.mainTexture = EvilSkull [1];
			}

			// Slowest cycle: two frames at 1.2 s each, 2.4 s per loop.
			while (TextureAnim [6] == true) {
				for (int i = 0; i < Powers.Length; i++) { Powers [i] = false;
					Powers [6] = true;
				};
			
				yield return new WaitForSeconds (1.2f);
				GetComponent<MeshRenderer> ().material.mainTexture = Zombie [0];

				yield return new WaitForSeconds (1.2f);
				GetComponent<MeshRenderer> ().material.mainTexture = Zombie [1];
			}
		}
	}
}
