/*
 * Drives the title screen: it plays Audio6 while a coroutine flips d and go on a fixed timetable,
 * and Update copies both flags into the menu Animator every frame. Once go is true, any key loads
 * Fase1. playSound works like the game-over version, keyed by soundGameMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	public AudioClip Audio1;
	public AudioClip Audio2;
	public AudioClip Audio3;
	public AudioClip Audio4;
	public AudioClip Audio5;
	public AudioClip Audio6;
	public AudioClip Audio7;
	public AudioSource Audio;
	public static Loading instance;

	public bool go;
	public bool d;

	public float animN;
	public Animator menuA;	

	// Use this for initialization
	void Start () {
		go = false;
		d = false;

		Audio.clip = Audio6;
		Audio.Play();

		StartCoroutine(begin());
		instance = this;

		animN = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.anyKeyDown && go == true){
			SceneManager.LoadScene("Fase1");
		}
		

		
		menuA.SetBool("d",d);
		menuA.SetBool("go",go);

	}
	IEnumerator begin(){
		d = true;
		// Timetable: d turns on at once, go turns on after 0.4 + 1.425 = 1.825 s, and the looping
		// song starts 2.675 s later, 4.5 s in all.
		yield return new WaitForSeconds(0.4f);
		animN = 0;
		yield return new WaitForSeconds(1.425f);
		animN = 1;
		go = true;
		yield return new WaitForSeconds(2.675f);
		StartCoroutine(loopSong());
	}
	IEnumerator loopSong(){
		Audio.clip = Audio7;
		Audio.Play();
		yield return new WaitForSeconds(7.2f);
		// Calling Start again resets go and d to false, replays Audio6 and restarts begin, so the
		// cycle repeats about every 11.7 s (4.5 + 7.2). For 1.825 s of each cycle, key presses do
		// nothing.
		Start();
	}
	public static void playSound(soundGameMenu currentSound){
		switch (currentSound)
		{
		case soundGameMenu.AUDIO1:
			instance.Audio.PlayOneShot(instance.Audio1);
			break;
		case soundGameMenu.AUDIO2:
			instance.Audio.PlayOneShot(instance.Audio2);
			break;
		case soundGameMenu.AUDIO3:
			instance.Audio.PlayOneShot(instance.Audio3);
			break;
		case soundGameMenu.AUDIO4:
			instance.Audio.PlayOneShot(instance.Audio4);
			break;
		case soundGameMenu.AUDIO5:
			instance.Audio.PlayOneShot(instance.Audio5);
			break;
		case soundGameMenu.AUDIO6:
			instance.Audio.PlayOneShot(instance.Audio6);
			break;
		case soundGameMenu.AUDIO7:
			instance.Audio.PlayOneShot(instance.Audio7);
			break;
		}
	}
}
public enum soundGameMenu{
	AUDIO1,AUDIO2,AUDIO3,AUDIO4,AUDIO5,AUDIO6,AUDIO7
}
