/*
 * Runs the play scene: Start requests ads, shows only the saved basket and starts a spawn loop
 * that drops random balls at this object's height and a random x. The spawn delay shrinks as the
 * basket's score passes 20, 30 and 40. Once stopinstate sets onetime, spawning stops and Update
 * destroys each Ball-tagged object every frame. Update also copies the score texts and loads
 * Mainscene on Escape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gamecontroll : MonoBehaviour 
{
	public Camera cam;
	private float maxWidth;
	public GameObject[] ball;
	public GameObject[] Bukets;
	public bool onetime = false;
	public  Text Hsocetext;
	public Text Scoretext;


	public int score;
	public float count;
	void Start () 
	{
		GameObject.FindWithTag ("ads").GetComponent<GoogleMobileAdsDemoScript> ().rewardrequst ();
		GameObject.FindWithTag("ads").GetComponent<GoogleMobileAdsDemoScript> ().FullBannerrequest ();

		if(cam == null)
		{
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3(Screen.width , Screen.height , 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint(upperCorner);
		// A fixed margin of one world unit is used here instead of a renderer width.
		maxWidth = targetWidth.x - 1;
		StartCoroutine(Spawn());

		for (int i = 0; i < Bukets.Length; i++) 
		{
			Bukets [i].SetActive (false);
		}
		// The saved Buketselect index, 0 when unset, must lie within Bukets.
		Bukets [PlayerPrefs.GetInt("Buketselect")].SetActive (true);
	}
	void Update()
	{
		if(onetime==true)
		{
			GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
			for (var i = 0 ; i < balls.Length ; i ++){
				Destroy (balls[i]);
			}
		}

		Scoretext.text = GameObject.FindWithTag ("Buket").GetComponent<Destoryoncontact>().score.ToString();
		Hsocetext.text = GameObject.FindWithTag ("Buket").GetComponent<Destoryoncontact>().Hscore.ToString();

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel ("Mainscene");
		}

	}

	IEnumerator Spawn ()
	{
		yield return new WaitForSeconds(1f);
		while(true)
		{
			// The checks run in order, so the last matching band sets count; e.g. score 35 passes
			// the first three and leaves a delay between 0.5 and 0.6 seconds.
			if (GameObject.FindWithTag ("Buket").GetComponent<Destoryoncontact>().score > - 1) 
			{
				count = Random.Range(0.8f, 0.7f);
				Debug.Log ("count");
			}
			if (GameObject.FindWithTag ("Buket").GetComponent<Destoryoncontact>().score > 20)
			{
				count = Random.Range(0.7f,0.6f);
				Debug.Log ("count1");
			}
			if (GameObject.FindWithTag ("Buket").GetComponent<Destoryoncontact>().score > 30)
			{
				count = Random.Range(0.6f, 0.5f);
				Debug.Log ("count2");
			}
			if (GameObject.FindWithTag ("Buket").GetComponent<Destoryoncontact>().score > 40)
			{
				count = Random.Range(0.5f, 0.4f);
				Debug.Log ("count3");
			}

			Vector3 spawnposition = new Vector3(Random.Range(-maxWidth, maxWidth), transform.position.y, 0);
			Quaternion spawnRotation = Quaternion.identity;

			// The loop keeps running after game over; only instantiation is skipped.
			if(onetime==false)
			{

				Instantiate (ball[Random.Range (0,ball.Length)],spawnposition,spawnRotation);
			}
			yield return new WaitForSeconds (count);
			Debug.Log ("count");
		}

	}
	public void stopinstate ()
	{
		onetime = true;
	}

	public void restart()
	{
		Application.LoadLevel (2);
	}

	public void Home()
	{
		Application.LoadLevel (1);
	}
}
