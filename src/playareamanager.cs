/*
 * Drives the main menu: button handlers switch between the main and shop canvases, load the play
 * scene, quit, open the store page, and save the sound and basket choices to PlayerPrefs. Update
 * reads those saved values every frame to show the matching sound icon and the check mark on the
 * chosen basket.
 */
using UnityEngine;
using UnityEngine.UI;
public class playareamanager : MonoBehaviour {

	public GameObject Maincanvas;
	public GameObject Shopcanvas;
	public GameObject[] check; 
	public GameObject Soundonimg;
	public GameObject Soundoffimg;
	void Start () {
		GameObject.FindWithTag("ads").GetComponent<GoogleMobileAdsDemoScript> ().showfullbanners ();
	}


	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}

		// Value 1 is the muted state, matching how Destoryoncontact reads it.
		if (PlayerPrefs.GetInt ("sound") == 1) 
		{
			Soundoffimg.SetActive (true);
			Soundonimg.SetActive (false);
		} 
		else 
		{
			Soundoffimg.SetActive (false);
			Soundonimg.SetActive (true);
		}
		for (int i = 0 ; i < check.Length; i++) 
		{
			check [i].SetActive (false);
		}
		check [PlayerPrefs.GetInt ("Buketselect")].SetActive (true);
	}

	public void play()
	{
		Application.LoadLevel("playarea scene");
	}
	public void shop()
	{
		Maincanvas.SetActive (false);
		Shopcanvas.SetActive (true);
	}

	public void selectbuket(int select)
	{
		PlayerPrefs.SetInt ("Buketselect",select);
	}

	public void backshop()
	{
		Maincanvas.SetActive (true);
		Shopcanvas.SetActive (false);
	}

	public void backbtn()
	{
		Application.Quit ();
	}

	public void soundon()
	{
		PlayerPrefs.SetInt ("sound",1);
	}

	public void soundoff()
	{
		PlayerPrefs.SetInt ("sound",0);
	}

	public void rateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}
}
