/*
 * Handles objects caught by the basket: each trigger contact destroys the object and adds a point,
 * and an object tagged Boom ends the round. Update copies the score into the saved best and both
 * texts every frame. Game over stops spawning through Gamecontroll and calls activepopup two
 * seconds later, which shows the popup and an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destoryoncontact : MonoBehaviour 
{
	public int score,Hscore;
	public Text HscoreText;
	public Text Scoretext;
	public GameObject Gameover;
	public GameObject Partical;
	public AudioSource BoomSound;
	public AudioSource ballsound;
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(score>Hscore)
		{
			PlayerPrefs.SetInt("Score",score);
			Hscore = PlayerPrefs.GetInt("Score");
		}
		else
		{
			Hscore = PlayerPrefs.GetInt("Score");
		}

		Scoretext.text = score.ToString();
		HscoreText.text = Hscore.ToString();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Destroy(other.gameObject);
		score = score + 1;

		// A saved sound value of 1 is the muted state, so playback is paused rather than started.
		if (PlayerPrefs.GetInt ("sound") == 1) 
		{
			ballsound.Pause ();
		}
		else 
		{
			ballsound.Play ();
		}
		if(other.gameObject.tag == "Boom")
		{
			if (PlayerPrefs.GetInt ("sound") == 1) 
			{
				BoomSound.Pause ();
				ballsound.Pause ();
			}
			else 
			{
				BoomSound.Play ();
				ballsound.Pause ();
			}
			Partical.SetActive (true);
			Debug.Log ("GameOver");
			Destroy (other.gameObject);
			GameObject.Find ("GameControll").GetComponent<Gamecontroll> ().stopinstate ();
			Invoke ("activepopup", 2.0f);
		}
	}

	public void activepopup()
	{
		Gameover.SetActive (true);
		if (score > 30) 
		{
			GameObject.FindWithTag("ads").GetComponent<GoogleMobileAdsDemoScript> ().showfullbanners ();
		}
		else 
		{
			GameObject.FindWithTag("ads").GetComponent<GoogleMobileAdsDemoScript> ().showrewardvideo ();
		}
	} 
}
