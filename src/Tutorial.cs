using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bubble's text is the tutorial's only state, so each tip's wording must match its comparison
/// exactly, including the "\n".
/// </summary>
public class Tutorial : MonoBehaviour
{









	    //Initialisations
	private void Start()
    {
    }

	/// <summary>
	/// The player's "Next" trigger fires on every press, even when the text matches no branch and
	/// nothing else changes.
	/// </summary>
	public void Next()
	{
		//Set trigger
		GameObject.Find ("Player").GetComponent<Animator>().SetTrigger ("Next");

		//Get text object and text
		GameObject con = transform.FindChild ("Tutorial Bubble").transform.FindChild ("Tutorial").gameObject;
		Text txt = con.GetComponent<Text> ();

		//Enable components
		if (txt.text == "" || txt.text == "Enjoy!")
		{
			// The closing "Enjoy!" also counts as a start, so pressing again after the end
			// restarts the tutorial.
			GetComponent<Animator> ().enabled = true;
			GameObject.Find ("Main Menu").transform.FindChild ("Tutorial").GetComponent<Animator> ().SetTrigger ("On");
		
			//Set Dialog
			txt.text = "你好，我是方先生";
		
			//Set other animations
			GameObject.Find ("Main Camera").GetComponent<Animator>().SetTrigger ("Skins");
		}

		//First tip
		else if (txt.text == "你好，我是方先生")
		{
			//Set Dialog
			txt.text = "Jump on Obstacles and Dont fall!";
		}

		//Jump on Obatacles
		else if (txt.text == "Jump on Obstacles and Dont fall!")
		{
			//Set Dialog
			txt.text = "Here you can change player";
		}
		else if (txt.text == "Here you can change player")
		{
			//Set Dialog
			txt.text = "See Extras and informations there";
		}
		else if (txt.text == "See Extras and informations there")
		{
			//Set Dialog
			txt.text = "Control gravity boost \n and drop charge with buttons";
		}
		else if (txt.text == "Control gravity boost \n and drop charge with buttons")
		{
			//Reset triggers
			GameObject.Find ("Main Camera").GetComponent<Animator>().SetTrigger ("SkinsOff");

			//Disable components
			GameObject.Find ("Player").GetComponent<Animator>().enabled = false;

			//Set Dialog
			txt.text = "Enjoy!";

			//Reset tutorial
			GetComponent<Animator>().SetTrigger ("Off");
		}
	}

}
